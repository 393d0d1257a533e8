/*
 * Builds and solves a complex modified nodal analysis system [Y]·[V] = [I]. The matrix starts
 * square at the number of circuit nodes, and parts that need a branch current (voltage sources,
 * some controlled sources, op amps, transformers) grow it by one or two rows and columns.
 * AddObjToNodeEqn writes frequency-independent entries at once, but keeps capacitor and inductor
 * terms as per-unit-frequency records that only ApplyFrequency adds to the matrix. The expected
 * order is to stamp every part, call ApplyFrequency once, then Solve, which fills the voltage
 * vector read by NodeVoltage and OutputEquation.
 */
using System;
using System.Windows;

namespace DrawToolsLib {
   // frequency dependent elements specification
   #region struct TFrequencyDependentRec
   public struct TFrequencyDependentRec {
      public TObjectTypeEnum objectType;
      public int objectSubType;
      /// <summary>
      /// Coefficient that ApplyFrequency scales by frequency: multiplied for capacitors and
      /// transformer entries, divided for plain inductors.
      /// </summary>
      public double admittance;
      /// <summary>
      /// Row and column indices in the node matrix; for transformer records the pair names the
      /// single cell to update, not a branch between two nodes.
      /// </summary>
      public int fromNodeId;
      public int toNodeId;
      public TFrequencyDependentRec( TObjectTypeEnum _objectType,
                                     int _objectSubType,
                                     double _admittance,
                                     int _fromNodeId, int _toNodeId ) {
         objectType = _objectType;
         objectSubType = _objectSubType;
         admittance = _admittance;
         fromNodeId = _fromNodeId;
         toNodeId = _toNodeId;
      }
      /// <summary>
      /// Fill value for the record list; its nilObject type falls to the default branch of
      /// ApplyFrequency and is skipped there.
      /// </summary>
      public static readonly TFrequencyDependentRec nilFrequencyDependentRec =
         new TFrequencyDependentRec( TObjectTypeEnum.nilObject, -1, 0.0,
                                     -1, -1 );
   } // struct TFrequencyDependentRec
   #endregion
   #region class TAugmentedNodeEqn
   public class TAugmentedNodeEqn {
      #region Data
      /// <summary>
      /// Number of real circuit nodes; stays at the constructor value while Extend adds branch
      /// rows, so it differs from NumberOfRows once a source is stamped.
      /// </summary>
      private int circuitNodes;
      /// <summary>
      /// Rows and columns past the first circuitNodes stand for branch currents added by sources,
      /// op amps and transformers.
      /// </summary>
      private Utilities.TSimpleMatrix<Utilities.TComplex> dataNodeMatrix;
      private Utilities.TSimpleArray<Utilities.TComplex> dataNodeVoltages;
      /// <summary>
      /// Right-hand side: current injections in node rows and source voltages in branch rows.
      /// </summary>
      private Utilities.TSimpleArray<Utilities.TComplex> dataNodeCurrents;
      /// <summary>
      /// Grows only through AddFrequencyDependentElement; nothing in this class removes records.
      /// </summary>
      private Utilities.TSimpleArray<TFrequencyDependentRec>
         dataFreqDependentElements;
      #endregion
      #region Construction / Destruction
      /// <summary>
      /// The matrix is circuitNodes square and both vectors circuitNodes long, all filled with
      /// nilTComplex; the record list starts empty.
      /// </summary>
      public TAugmentedNodeEqn( int _circuitNodes ) {
         circuitNodes = _circuitNodes;
         dataNodeMatrix = new Utilities.TSimpleMatrix<Utilities.TComplex>(
                            _circuitNodes, _circuitNodes,
                            Definitions.nilTComplex );
         dataNodeVoltages = new Utilities.TSimpleArray<Utilities.TComplex>(
                               _circuitNodes, Definitions.nilTComplex,
                               true, new Utilities.TSimpleArray<Utilities.TComplex>.CompareDelegate(
                               Utilities.TComplex.Compare ) );
         dataNodeCurrents = new Utilities.TSimpleArray<Utilities.TComplex>(
               _circuitNodes, Definitions.nilTComplex, true,
               new Utilities.TSimpleArray<Utilities.TComplex>.CompareDelegate(
               Utilities.TComplex.Compare ) );
         dataFreqDependentElements = new Utilities.TSimpleArray<TFrequencyDependentRec>(
                                       0, TFrequencyDependentRec.nilFrequencyDependentRec,
                                       true, null );
      }
      public TAugmentedNodeEqn( TAugmentedNodeEqn e ) {
         circuitNodes = e.circuitNodes;
         dataNodeMatrix = new Utilities.TSimpleMatrix<Utilities.TComplex>( e.dataNodeMatrix );
         dataNodeVoltages = new Utilities.TSimpleArray<Utilities.TComplex>( e.dataNodeVoltages );
         dataNodeCurrents = new Utilities.TSimpleArray<Utilities.TComplex>( e.dataNodeCurrents );
         dataFreqDependentElements = new Utilities.TSimpleArray<TFrequencyDependentRec>(
                                       e.dataFreqDependentElements );
      }
      /// <summary>
      /// Grows the matrix to newRank square and both vectors to newRank, filling new cells with
      /// nilTComplex; stamps call it with NumberOfRows + 1 or + 2 and then reach the new rows
      /// through LastRowIndex. Example: 3 circuit nodes plus one battery give a 4 by 4 matrix whose
      /// last row is the battery's branch current. The frequency records are left untouched.
      /// </summary>
      public void Extend( int newRank ) {
         dataNodeMatrix.Extend( newRank, newRank,
                                Definitions.nilTComplex );
         dataNodeVoltages.Extend( newRank, Definitions.nilTComplex );
         dataNodeCurrents.Extend( newRank, Definitions.nilTComplex );
      }
      #endregion
      #region Properties
      public int NumberOfRows {
         get { return dataNodeMatrix.NumberOfRows; }
      }
      public int FirstRowIndex {
         get { return dataNodeMatrix.FirstRowIndex; }
      }
      public int LastRowIndex {
         get { return dataNodeMatrix.LastRowIndex; }
      }
      /// <summary>
      /// Unlike NumberOfRows, this excludes the branch rows added by Extend.
      /// </summary>
      public int NumberOfCircuitNodes {
         get { return circuitNodes; }
      }
      #endregion
      #region Interface
      public Utilities.TComplex NodeCurrent( int index ) {
         return dataNodeCurrents[index];
      }
      public Utilities.TComplex NodeVoltage( int index ) {
         return dataNodeVoltages[index];
      }
      /// <summary>
      /// Adds delta_Real to the real part and delta_Imag to the imaginary part of one cell;
      /// ApplyFrequency passes 0.0 as the real delta so that only the imaginary part changes.
      /// </summary>
      private static void NodeMatrixAddRealAt(
         Utilities.TSimpleMatrix<Utilities.TComplex> matrix, int row, int col,
         double delta_Real, double delta_Imag ) {
         Utilities.TComplex c = matrix[row, col];
         matrix[row, col] = new Utilities.TComplex( c.re + delta_Real, c.im + delta_Imag );
      }
      /// <summary>
      /// Stamps one part into the equation. sign only affects sources. Zero-valued resistors,
      /// capacitors and inductors add nothing at all.
      /// </summary>
      public void AddObjToNodeEqn( int fromCircuitNode,
                                   int toCircuitNode,
                                   int node3,
                                   int node4,
                                   TBasicObject obj,
                                   int sign
          ) {
         // There is no default case, so object types not listed leave the equation unchanged.
         switch( obj.ObjectType ) {
            case TObjectTypeEnum.resistorObject: {                    // Resistor
                  TBasicAnalogObject ano = (TBasicAnalogObject)obj;
                  double Z = ano.DeviceValue;
                  // A zero-ohm resistor is skipped because 1/Z would be infinite, so its two nodes
                  // stay uncoupled in the matrix.
                  if( Z == 0 ) break;
                  double Y = 1 / Z;
                  // Conductance stamp: +Y on both diagonal cells and -Y on both cross cells.
                  // Example: Z = 100 adds 0.01 at (from,from) and (to,to) and -0.01 at (from,to)
                  // and (to,from).
                  NodeMatrixAddRealAt( dataNodeMatrix,
                                       fromCircuitNode, fromCircuitNode, Y, 0.0 );
                  NodeMatrixAddRealAt( dataNodeMatrix,
                                       toCircuitNode, toCircuitNode, Y, 0.0 );
                  NodeMatrixAddRealAt( dataNodeMatrix,
                                       fromCircuitNode, toCircuitNode, -Y, 0.0 );
                  NodeMatrixAddRealAt( dataNodeMatrix,
                                       toCircuitNode, fromCircuitNode, -Y, 0.0 );
               }
               break;
            case TObjectTypeEnum.sourceObject: {
                  TSource s = (TSource)obj;
                  switch( s.SourceType ) {
                     case TSource.TSourceType.battery: {
                           // The new column's +1/-1 put the battery's branch current into the from
                           // and to node equations, and the new row states V(from) − V(to) equal
                           // to the right-hand entry set below. These cells are assigned, not
                           // added, since Extend has just created them.
                           Extend( NumberOfRows + 1 );
                           int last = dataNodeMatrix.LastRowIndex;
                           dataNodeMatrix[fromCircuitNode, last] = (Utilities.TComplex)1;
                           dataNodeMatrix[toCircuitNode, last] = (Utilities.TComplex)( -1 );
                           dataNodeMatrix[last, fromCircuitNode] = (Utilities.TComplex)1;
                           dataNodeMatrix[last, toCircuitNode] = (Utilities.TComplex)( -1 );
                           // voltage = battery voltage
                           TBasicAnalogObject ano = (TBasicAnalogObject)obj;
                           double voltage = ano.DeviceValue;
                           // A negative sign reverses the source orientation by negating the
                           // right-hand value; the matrix pattern stays the same.
                           if( sign < 0 ) voltage = -voltage;
                           dataNodeCurrents[last] =
                              new Utilities.TComplex( voltage, 0.0 );
                        }
                        break;
                     case TSource.TSourceType.voltage: {
                           Extend( NumberOfRows + 1 );
                           int last = dataNodeMatrix.LastRowIndex;
                           dataNodeMatrix[fromCircuitNode, last] = (Utilities.TComplex)1;
                           dataNodeMatrix[toCircuitNode, last] = (Utilities.TComplex)( -1 );
                           dataNodeMatrix[last, fromCircuitNode] = (Utilities.TComplex)1;
                           dataNodeMatrix[last, toCircuitNode] = (Utilities.TComplex)( -1 );
                           // Same branch stamp as a battery, but the right-hand value is built
                           // from Magnitude and Phase, with the phase passed in degrees.
                           double mag = s.Magnitude;
                           double phase = s.Phase;
                           Utilities.TComplex c =
                              new Utilities.TComplex( mag, phase,
                              Utilities.TComplex.TAngleType.angleInDegrees );
                           if( sign < 0 ) c = new Utilities.TComplex( -c.re, -c.im );
                           dataNodeCurrents[last] = c;
                        }
                        break;
                     // A current source adds no row: c is added to the from node's right-hand
                     // entry and subtracted from the to node's, stacking with any other sources on
                     // those nodes.
                     case TSource.TSourceType.current: {
                           double mag = s.Magnitude;
                           double phase = s.Phase;
                           Utilities.TComplex c = new Utilities.TComplex( mag, phase,
                              Utilities.TComplex.TAngleType.angleInDegrees );
                           if( sign < 0 ) c = new Utilities.TComplex( -c.re, -c.im );
                           dataNodeCurrents[fromCircuitNode] =
                              dataNodeCurrents[fromCircuitNode] + c;
                           dataNodeCurrents[toCircuitNode] =
                              dataNodeCurrents[toCircuitNode] - c;
                        }
                        break;
                     case TSource.TSourceType.VCVS:
                     case TSource.TSourceType.CCVS:
                     case TSource.TSourceType.VCCS:
                     case TSource.TSourceType.CCCS: {
                           // For all four controlled types n01/n02 is the controlling pair and
                           // n03/n04 the output pair, with dv as the gain; sign is not used for
                           // these types.
                           int n01 = fromCircuitNode;
                           int n02 = toCircuitNode;
                           int n03 = node3;
                           int n04 = node4;
                           double dv = s.DeviceValue;
                           switch( s.SourceType ) {
                              case TSource.TSourceType.VCVS:
                                 // New row: V(n03) − V(n04) − dv·(V(n01) − V(n02)) against the new
                                 // right-hand entry, whose value stays as Extend filled it; the
                                 // new column carries the output current into the n03 and n04
                                 // equations.
                                 Extend( NumberOfRows + 1 );
                                 int last = dataNodeMatrix.LastRowIndex;
                                 // from/to
                                 dataNodeMatrix[n03, last] = (Utilities.TComplex)1;
                                 dataNodeMatrix[n04, last] = (Utilities.TComplex)( -1 );
                                 // last/rows
                                 dataNodeMatrix[last, n01] = (Utilities.TComplex)( -dv );
                                 dataNodeMatrix[last, n02] = (Utilities.TComplex)dv;
                                 dataNodeMatrix[last, n03] = (Utilities.TComplex)1;
                                 dataNodeMatrix[last, n04] = (Utilities.TComplex)( -1 );
                                 break;
                              case TSource.TSourceType.CCVS:
                                 // Two rows: row x is a zero-voltage branch across n01/n02 whose
                                 // column carries the sensed current into those nodes, and row
                                 // lastCurrent sets V(n03) − V(n04) − dv·I(x), with its column
                                 // carrying the output current. Example: with 4 rows before, x
                                 // becomes the 5th row and lastCurrent the 6th.
                                 Extend( NumberOfRows + 2 );
                                 int lastCurrent = dataNodeMatrix.LastRowIndex;
                                 int x = lastCurrent - 1;
                                 // set X
                                 dataNodeMatrix[x, n01] = (Utilities.TComplex)1;
                                 dataNodeMatrix[x, n02] = (Utilities.TComplex)( -1 );
                                 // set XLast
                                 dataNodeMatrix[n01, x] = (Utilities.TComplex)1;
                                 dataNodeMatrix[n02, x] = (Utilities.TComplex)( -1 );
                                 // set Last
                                 dataNodeMatrix[lastCurrent, x] = (Utilities.TComplex)( -dv );
                                 dataNodeMatrix[lastCurrent, n03] = (Utilities.TComplex)1;
                                 dataNodeMatrix[lastCurrent, n04] = (Utilities.TComplex)( -1 );
                                 // set LastV
                                 dataNodeMatrix[n03, lastCurrent] = (Utilities.TComplex)1;
                                 dataNodeMatrix[n04, lastCurrent] = (Utilities.TComplex)( -1 );
                                 break;
                              case TSource.TSourceType.VCCS:
                                 // Transconductance stamp, added onto existing values because the
                                 // n03/n04 rows may already hold other parts; no extra row is
                                 // needed.
                                 dataNodeMatrix[n03, n01] = dataNodeMatrix[n03, n01]
                                    + (Utilities.TComplex)dv;
                                 dataNodeMatrix[n04, n02] = dataNodeMatrix[n04, n02]
                                    + (Utilities.TComplex)dv;
                                 dataNodeMatrix[n03, n02] = dataNodeMatrix[n03, n02]
                                    - (Utilities.TComplex)dv;
                                 dataNodeMatrix[n04, n01] = dataNodeMatrix[n04, n01]
                                    - (Utilities.TComplex)dv;
                                 break;
                              case TSource.TSourceType.CCCS:
                                 // Row Last senses the current with a zero-voltage branch across
                                 // n01/n02; its column sends that current through n01/n02 and dv
                                 // times it through n03/n04.
                                 Extend( NumberOfRows + 1 );
                                 int Last = dataNodeMatrix.LastRowIndex;
                                 dataNodeMatrix[n01, Last] = (Utilities.TComplex)1;
                                 dataNodeMatrix[n02, Last] = (Utilities.TComplex)( -1 );
                                 dataNodeMatrix[n03, Last] = (Utilities.TComplex)dv;
                                 dataNodeMatrix[n04, Last] = (Utilities.TComplex)( -dv );
                                 dataNodeMatrix[Last, n01] = (Utilities.TComplex)1;
                                 dataNodeMatrix[Last, n02] = (Utilities.TComplex)( -1 );
                                 break;
                           }
                        }
                        break;
                  }
               }
               break;
            case TObjectTypeEnum.capacitorObject: // Capacitor
                  {
                  TCapacitor cap = (TCapacitor)obj;
                  double Z = cap.DeviceValue;
                  if( Z == 0 ) break;
                  // Stored as 2π·C; ApplyFrequency multiplies it by the frequency to get ωC on the
                  // imaginary part. Example: C = 1e-6 at frequency 1000 gives about 0.00628. A
                  // zero capacitance adds no record.
                  double Y = 2 * Math.PI * Z;
                  AddFrequencyDependentElement( TObjectTypeEnum.capacitorObject,
                                                0, Y,
                                                fromCircuitNode, toCircuitNode );
               }
               break;
            case TObjectTypeEnum.inductorObject: // inductor
                  {
                  TInductor ind = (TInductor)obj;
                  switch( ind.InductorType ) {
                     case TInductor.TInductorType.inductor: {
                           double Z = ind.DeviceValue;
                           if( Z == 0 ) break;
                           // Stored as -1/(2π·L); ApplyFrequency divides it by the frequency to
                           // get -1/(ωL) on the imaginary part. Example: L = 0.1 at frequency 50
                           // gives about -0.0318.
                           double Y = -1 / ( 2 * Math.PI * Z );
                           AddFrequencyDependentElement(
                              TObjectTypeEnum.inductorObject,
                              (int)TInductor.TInductorType.inductor,
                              Y, fromCircuitNode, toCircuitNode );
                        }
                        break;
                     case TInductor.TInductorType.inductorTransformer: {
                           double Li_p = ind.PrimaryInductance;
                           double Li_s = ind.SecondaryInductance;
                           double M = ind.MutualInductance;
                           // Row last1 carries the primary current through n5/n6 and row last the
                           // secondary through n7/n8. Each row sets its winding voltage, and
                           // ApplyFrequency later adds -ωLp, -ωLs and -ωM to the cells joining
                           // these rows and columns, so with the right-hand entries unchanged the
                           // primary row reads V1 = jωLp·I1 + jωM·I2, and the secondary row
                           // likewise.
                           double imgYii = -2 * Math.PI * Li_p;
                           double imgYjj = -2 * Math.PI * Li_s;
                           double imgYij = -2 * Math.PI * M;
                           int n5 = fromCircuitNode;
                           int n6 = toCircuitNode;
                           int n7 = node3;
                           int n8 = node4;
                           // polarity negates every secondary-side entry, reversing the sign of
                           // the second winding's voltage and current in the equations.
                           int polarity = ( ind.IsPositivePolarity ? 1 : -1 );
                           Extend( NumberOfRows + 2 );
                           int last = dataNodeMatrix.LastRowIndex;
                           int last1 = last - 1;
                           dataNodeMatrix[last1, n5] = (Utilities.TComplex)1;
                           dataNodeMatrix[last1, n6] = (Utilities.TComplex)( -1 );
                           dataNodeMatrix[n5, last1] = (Utilities.TComplex)1;
                           dataNodeMatrix[n6, last1] = (Utilities.TComplex)( -1 );
                           dataNodeMatrix[last, n7] = (Utilities.TComplex)( 1.0 * polarity );
                           dataNodeMatrix[last, n8] = (Utilities.TComplex)( -1.0 * polarity );
                           dataNodeMatrix[n7, last] = (Utilities.TComplex)( 1.0 * polarity );
                           dataNodeMatrix[n8, last] = (Utilities.TComplex)( -1.0 * polarity );
                           // These records name single cells, not node pairs, which is why
                           // ApplyFrequency adds each of them to one cell only.
                           AddFrequencyDependentElement(
                              TObjectTypeEnum.inductorObject,
                              (int)TInductor.TInductorType.inductorTransformer,
                              imgYii, last1, last1 );
                           AddFrequencyDependentElement(
                              TObjectTypeEnum.inductorObject,
                              (int)TInductor.TInductorType.inductorTransformer,
                              imgYjj, last, last );
                           AddFrequencyDependentElement(
                              TObjectTypeEnum.inductorObject,
                              (int)TInductor.TInductorType.inductorTransformer,
                              imgYij, last1, last );
                           AddFrequencyDependentElement(
                              TObjectTypeEnum.inductorObject,
                              (int)TInductor.TInductorType.inductorTransformer,
                              imgYij, last, last1 );
                        }
                        break;
                  }
               }
               break;
            case TObjectTypeEnum.miscellaneousObject: {
                  TMiscellaneous misc = (TMiscellaneous)obj;
                  switch( misc.MiscellaneousType ) {
                     case TMiscellaneous.TMiscellaneousType.idealOpAmp: {
                           int n9 = fromCircuitNode;
                           int n10 = toCircuitNode;
                           int n11 = node3;
                           int n12 = node4;
                           // The new row forces V(n9) equal to V(n10), and the new column lets an
                           // unknown output current enter the n11 and n12 equations; no right-hand
                           // value is set.
                           Extend( NumberOfRows + 1 );
                           int last = dataNodeMatrix.LastRowIndex;
                           dataNodeMatrix[last, n9] = (Utilities.TComplex)1;
                           dataNodeMatrix[last, n10] = (Utilities.TComplex)( -1 );
                           dataNodeMatrix[n11, last] = (Utilities.TComplex)1;
                           dataNodeMatrix[n12, last] = (Utilities.TComplex)( -1 );
                        }
                        break;
                  }
               }
               break;
            // Wires, connectors and battery objects add nothing to the equation.
            case TObjectTypeEnum.wireObject: // wire
               break;
            case TObjectTypeEnum.connectorObject: // Connector
               break;
            case TObjectTypeEnum.batteryObject: // Battery
               break;
         } // switch
      } // AddObjToNodeEqn
      private void AddFrequencyDependentElement( TObjectTypeEnum type,
                                                 int subType,
                                                 double _admittance,
                                                 int fromNodeId,
                                                 int toNodeId ) {
         TFrequencyDependentRec rec = new TFrequencyDependentRec(
            type, subType, _admittance, fromNodeId, toNodeId );
         dataFreqDependentElements.Add( rec );
      }
      /// <summary>
      /// Adds each record's frequency-scaled value to the imaginary part of the matrix. Because it
      /// adds rather than sets, a second call stacks on the first. At zero frequency it returns at
      /// once, so capacitor and inductor records stay out of the matrix.
      /// </summary>
      public void ApplyFrequency( double freq ) {
         if( freq == 0.0 ) return;
         for( int ii = dataFreqDependentElements.FirstIndex;
                  ii <= dataFreqDependentElements.LastIndex; ii++ ) {
            TFrequencyDependentRec rec = dataFreqDependentElements[ii];
            double Y;
            switch( rec.objectType ) {
               case TObjectTypeEnum.capacitorObject:
                  Y = rec.admittance * freq;
                  break;
               case TObjectTypeEnum.inductorObject:
                  switch( (TInductor.TInductorType)rec.objectSubType ) {
                     case TInductor.TInductorType.inductor:
                        Y = rec.admittance / freq;
                        break;
                     // Transformer records update only their one cell and skip the four-cell stamp
                     // below.
                     case TInductor.TInductorType.inductorTransformer:
                        double Y2 = rec.admittance * freq;
                        NodeMatrixAddRealAt( dataNodeMatrix,
                                             rec.fromNodeId, rec.toNodeId, 0.0, Y2 );
                        continue;
                     default:
                        continue;
                  }
                  break;
               default:
                  continue;
            }
            // Capacitors and plain inductors get the same four-cell pattern as a resistor, applied
            // to the imaginary part.
            NodeMatrixAddRealAt( dataNodeMatrix,
                                 rec.fromNodeId, rec.fromNodeId, 0.0, Y );
            NodeMatrixAddRealAt( dataNodeMatrix,
                                 rec.toNodeId, rec.toNodeId, 0.0, Y );
            NodeMatrixAddRealAt( dataNodeMatrix,
                                 rec.fromNodeId, rec.toNodeId, 0.0, -Y );
            NodeMatrixAddRealAt( dataNodeMatrix,
                                 rec.toNodeId, rec.fromNodeId, 0.0, -Y );
         }
      }
      /// <summary>
      /// Returns 0 without solving when there are no circuit nodes. Otherwise it returns the status
      /// of DoolittleMethod, or, when that status is positive, the status of SubstituteLU, which is
      /// the only step here that writes the node voltages.
      /// </summary>
      public int Solve() {
         int isOk;
         if( NumberOfCircuitNodes <= 0 ) return 0;
         isOk = Utilities.TSimpleMatrixUtilities.DoolittleMethod( dataNodeMatrix,
                                            dataNodeCurrents, 1 );
         if( isOk > 0 ) {
               isOk = Utilities.TSimpleMatrixUtilities.SubstituteLU( dataNodeCurrents,
                                      dataNodeMatrix, dataNodeVoltages, 1 );
         }
         return isOk;
      }
      /// <summary>
      /// Appends to str rather than replacing it; columns are tab-separated with no trailing tab.
      /// </summary>
      public void FormatAdmittanceMatrixRow( int row, ref string str ) {
         for( int col = dataNodeMatrix.FirstColumnIndex;
                  col <= dataNodeMatrix.LastColumnIndex; col++ ) {
            str = str + ( dataNodeMatrix[row, col] ).ToString();
            if( col < dataNodeMatrix.LastColumnIndex ) str = str + "\t";
         }
      }
      /// <summary>
      /// Writes one line per matrix row, branch rows included: the row number, the Y row, then that
      /// row's voltage and right-hand entry, separated by " | ". Before Solve the voltage column
      /// shows the initial fill values.
      /// </summary>
      public void OutputEquation( Utilities.CTLogFile log, string title ) {
         log.NewLine();
         log.AddLine( title );
         log.AddLine( " [Y] . [V] = [I]" );
         for( int row = FirstRowIndex; row <= LastRowIndex; row++ ) {
            string str1 = row + " | ";
            string str2 = "";
            FormatAdmittanceMatrixRow( row, ref str2 );
            string str = str1 + str2 + " | ";
            string str3 = dataNodeVoltages[row].ToString() + " | ";
            string str4 = dataNodeCurrents[row].ToString() + " | ";
            string com = str + str3 + str4;
            log.AddLine( com );
         }
      }
      #endregion
   } // class TAugmentedNodeEqn
   #endregion
} // namespace DrawToolsLib
