/*
 * Turns the objects of a drawing into a circuit graph, numbers its nodes, assembles and solves a
 * node equation, and formats the results for popups and debug text. Each distinct drawing node id
 * gets one adjacency list, whose index is its list id. AddObject adds elements to these lists,
 * either as arcs between two lists or as a single multi-terminal entry at the first node.
 * SetCircuitNodesInAdjacencyLists then numbers the lists, with wire-joined lists sharing a number
 * and grounded ones numbered 0. BuildAugmentedNodeEqn assembles a node equation and a working
 * copy, which ApplyFrequency and SolveNodeEqn act on. GetValues, CircuitVoltage and the MakePopup
 * methods read the working copy and return zeros until it exists.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System.Linq;
using Utilities;

// Class
// TGraph
//

namespace DrawToolsLib {
// TGraph
//
public class TGraph {
/// <summary>
/// AddObject returns objectNotAdded for unsupported object types and subtypes. The list overload
/// returns it as soon as any member fails.
/// </summary>
public enum TAddObjectResult { objectNotAdded = -1, objectAdded = 1 };
/// <summary>
/// One list per distinct drawing node id. Lists are only ever appended, so a list id, which is the
/// index into this array, stays valid while the graph is built and queried.
/// </summary>
private TSimpleArray< TAdjacencyList > adjacencyList;
/// <summary>
/// Column names for element rows: code, id, terminal count, then up to seven terminal node ids.
/// </summary>
public readonly static string formatObjectCsvHeader =
     "Element-code,Element-ID,No.-of-element-terminals,"
    + "Terminal-1-node-ID,Terminal-2-node-ID,Terminal-3-node-ID,Terminal-4-node-ID,"
    + "Terminal-5-node-ID,Terminal-6-node-ID,Terminal-7-node-ID,";
/// <summary>
/// Column names for node rows, ending in an open-ended run of terminal node ids, as marked by the
/// trailing ellipsis.
/// </summary>
public readonly static string formatNodeCsvHeader =
     "Path-list-id, Element-code, Element-ID, List-ID, Node-ID, Circuit-Node-ID, "
   + "is-Disconnected, No.-paths, terminal-nodeID, ...";

/// <summary>
/// Stored and exposed through ViewVersionNumber; nothing else in this class reads it.
/// </summary>
private int viewVersionNumber;
// node data
private TAugmentedNodeEqn circuitNodeEqn;
/// <summary>
/// A copy of circuitNodeEqn, made by BuildAugmentedNodeEqn and ResetWorkingEqn. ApplyFrequency and
/// Solve change only this copy, so the assembled equation can be copied again. Every voltage query
/// here reads this field and yields zeros while it is null.
/// </summary>
private TAugmentedNodeEqn  workingCircuitNodeEqn;
/// <summary>
/// Set only by the Frequency setter, so it stays false until some value, even 0.0, has been
/// assigned.
/// </summary>
private bool hasFrequency;
/// <summary>
/// A value of 0.0 makes GetValues skip the capacitor and inductor current calculations, leaving
/// those currents at zero.
/// </summary>
private double frequency;
// visited marks for node numbering and node equation assembly
private TVisitMarks nodeMarks = new TVisitMarks();

/// <summary>
/// A new graph has no lists and no equations, so NumberOfCircuitNodes is 0 and voltage queries
/// return zeros until the graph is built and solved.
/// </summary>
public TGraph( int _viewVersionNumber ) {
    adjacencyList = new TSimpleArray< TAdjacencyList >( 0, TAdjacencyList.nilAdjacencyList, false, null );
    viewVersionNumber = _viewVersionNumber;
    circuitNodeEqn = null;
    workingCircuitNodeEqn = null;
    hasFrequency = false;
    frequency = 0.0;
}

public int NumberOfAdjacencyLists { get { return adjacencyList.NumberOfEntries; } }
public int ViewVersionNumber { get { return viewVersionNumber; } set { viewVersionNumber = value; } }
/// <summary>
/// Assigning any value, including 0.0, sets HasFrequency to true. AddObject assigns it only for
/// sources with a positive frequency.
/// </summary>
public double Frequency { get { return frequency; } set { frequency = value; hasFrequency = true; } }
public bool HasFrequency { get { return hasFrequency; } }
/// <summary>
/// True once digitalNodeLevel has been assigned from outside. MakePopupStr then shows a level
/// instead of a voltage for one-node objects, indexing the array by circuit node id.
/// </summary>
public bool HasDigitalLevels { get { return digitalNodeLevel != null; } }
public TSimpleArray<int> digitalNodeLevel = null;
/// <summary>
/// A linear scan of every list. It reports flags set earlier, for example by
/// SetDisconnectedElements; it does not compute connectivity itself.
/// </summary>
public bool HasDisconnectedElements {
    get {
        for ( int i = 0; i < NumberOfAdjacencyLists; i++ ) {
            int listId = i;
            TAdjacencyList adjList = this.ValueOfAdjacencyList( listId );
            if ( adjList.IsDisconnected ) return true;
        }
        return false;
    }
}
/// <summary>
/// Reports 0 before BuildAugmentedNodeEqn has run. SolveNodeEqn uses this value to decide whether
/// to solve at all.
/// </summary>
public int NumberOfCircuitNodes { get { return (workingCircuitNodeEqn == null) ? 0 : workingCircuitNodeEqn.NumberOfCircuitNodes; } }
public TAugmentedNodeEqn WorkingNodeEqn { get { return workingCircuitNodeEqn; } }
/// <summary>
/// This and the next two properties dereference the working equation without a null check, so they
/// may only be read after BuildAugmentedNodeEqn.
/// </summary>
public int NumberOfNodeEqnRows { get { return this.workingCircuitNodeEqn.NumberOfRows; } }
public int FirstNodeEqnRowIndex { get { return this.workingCircuitNodeEqn.FirstRowIndex; } }
public int LastNodeEqnRowIndex { get { return this.workingCircuitNodeEqn.LastRowIndex; } }
public TAdjacencyList ValueOfAdjacencyList( int listId ) {
    return this.adjacencyList[ listId ];
}
/// <summary>
/// Maps one terminal of a drawing object to its circuit node number. An analog object is looked up
/// through the object id of its nodeIndex-th TNode. A wire is always looked up through its start
/// node, whatever nodeIndex is. When no list matches, or for any other object type, the result is
/// 0, which is also the number given to ground.
/// </summary>
public int CircuitNodeId( TBasicObject obj, int nodeIndex ) {
    int cnodeId = 0;
    // get node id of defining analog object
    if ( obj is TBasicAnalogObject ) {
        TBasicAnalogObject analogObject = (TBasicAnalogObject)obj;
        TNode node = (TNode)analogObject.Nodes[nodeIndex];
        TBasicObjectId nodeId = node.ObjectId;
        // A linear search by node id that returns -1 when no list holds this node.
        int index = FindAListNodeIndex( nodeId );
        if ( index != -1 ) {
            TAdjacencyList aList = this.ValueOfAdjacencyList( index );
            cnodeId = aList.CircuitNodeId;
        }
    } else if ( obj.ObjectType == TObjectTypeEnum.wireObject ) {
        // nodeIndex must be 0 when tObject is a wire
        TWire wire = (TWire)obj;
        TBasicObjectId nodeId = wire.StartNodeId;
        int index = FindAListNodeIndex( nodeId );
        if ( index != -1 ) {
            TAdjacencyList aList = this.ValueOfAdjacencyList( index );
            cnodeId = aList.CircuitNodeId;
        }
    }

    return cnodeId;
}
/// <summary>
/// Unlike CircuitNodeId, this reports an unknown device node as -1 rather than 0.
/// </summary>
public int CircuitNodeIdFromDeviceNodeId( TBasicObjectId deviceNodeId ) {
    int index = FindAListNodeIndex( deviceNodeId );
    if ( index < 0 ) return -1;
    TAdjacencyList aList = this.ValueOfAdjacencyList( index );
    int cnodeId = aList.CircuitNodeId;
    return cnodeId;
}
/// <summary>
/// Requires the working equation to exist; GetVoltages checks that before calling here.
/// </summary>
public TComplex CircuitVoltage( TBasicObject obj, int nodeIndex ) {
    int cnodeId = CircuitNodeId( obj, nodeIndex );
    if ( cnodeId >= 0 ) {
        return new TComplex( workingCircuitNodeEqn.NodeVoltage( cnodeId ) );
    } else {
        return new TComplex( 0.0 );
    }
}
/// <summary>
/// Returns the first list whose node id compares equal with ==, or -1. Each lookup scans every
/// list, so building a graph of n nodes costs on the order of n squared comparisons.
/// </summary>
int FindAListNodeIndex( TBasicObjectId nodeId ) {
    for ( int i = 0; i < this.adjacencyList.NumberOfEntries; i++ ) {
        TAdjacencyList aList = this.adjacencyList[ i ];
        if ( aList.BasicObjectNodeId == nodeId ) return i;
    }
    return -1;
}
/// <summary>
/// Does no duplicate check; AddNode does that before calling here. With three lists already
/// present, the new list becomes the fourth entry, and its id is 4 - 1 = 3.
/// </summary>
public int AddElementList( TBasicObject obj, TBasicObjectId boId ) {
    // add new list at end
    TAdjacencyList newList = new TAdjacencyList( obj, boId );
    this.adjacencyList.Add( newList );
    int listIndex = this.adjacencyList.NumberOfEntries;
    return (listIndex - 1);
}
/// <summary>
/// Scans the canvas objects in their list order, and each kind may only move the analysis type
/// forward from certain states. A battery sets DC only from undefined or DC. A voltage or current
/// source moves undefined, DC or iterative DC to sinusoidal. A diode moves undefined or DC to
/// iterative DC. A digital source and a frequency-response analyzer act only on undefined. For
/// example, a battery then a diode gives DCAnalysisIterative, while a diode then a voltage source
/// gives sinusoidalSteadyStateAnalysis. Every GraphicsList item is cast to TBasicObject, so any
/// other item type throws InvalidCastException.
/// </summary>
public static TAnalysisType DetermineAnalysisType( DrawingCanvas dc ) {
    TAnalysisType analysisType = TAnalysisType.undefinedAnalysisType;
    TBasicObject obj;
    foreach ( object uiElement in dc.GraphicsList ) {
        switch ( ( obj = (TBasicObject)uiElement ).ObjectType ) {
            // determine analysis type
            case TObjectTypeEnum.sourceObject: {
                TSource uSource = (TSource)obj;
                switch ( uSource.SourceType ) {
                    case TSource.TSourceType.battery:
                        if ( analysisType == TAnalysisType.undefinedAnalysisType
                          || analysisType == TAnalysisType.DCAnalysis )
                            analysisType = TAnalysisType.DCAnalysis;
                        break;
                    case TSource.TSourceType.voltage:
                    case TSource.TSourceType.current:
                        if ( analysisType == TAnalysisType.undefinedAnalysisType )
                            analysisType = TAnalysisType.sinusoidalSteadyStateAnalysis;
                        else if ( analysisType == TAnalysisType.DCAnalysis
                               || analysisType == TAnalysisType.DCAnalysisIterative )
                            analysisType = TAnalysisType.sinusoidalSteadyStateAnalysis;
                        break;
                    default:
                        break;
                }
                break;
            }
            case TObjectTypeEnum.diodeObject: {
                if ( analysisType == TAnalysisType.undefinedAnalysisType
                  || analysisType == TAnalysisType.DCAnalysis )
                    analysisType = TAnalysisType.DCAnalysisIterative;
                break;
            }
            case TObjectTypeEnum.digitalSourceObject: {
                if ( analysisType == TAnalysisType.undefinedAnalysisType )
                    analysisType = TAnalysisType.digitalAnalysis;
                break;
            }
            case TObjectTypeEnum.analyzerObject: {
                TAnalyzer tAnalyzer = (TAnalyzer)obj;
                if ( tAnalyzer.AnalyzerType == TAnalyzer.TAnalyzerType.frequencyResponse ) {
                    if ( analysisType == TAnalysisType.undefinedAnalysisType )
                        analysisType = TAnalysisType.frequencyResponse;
                    else if ( analysisType == TAnalysisType.sinusoidalSteadyStateAnalysis
                           || analysisType == TAnalysisType.frequencyResponse )
                        break;
                }
                break;
            }
        }
    }
    return analysisType;
}
// format graph data for debugging
void FormatAnElement( TBasicObject obj, ref string buf, int _numberOfTerminals ) {
    // create array of complex voltage values for element
    TComplex[] _voltageArray = new TComplex[ _numberOfTerminals ];
    // An analog row reads "type name, type char plus device id, node count", then for each
    // terminal "node object id, circuit node id, voltage", then the voltage difference and
    // current. For example, resistor R3 on node objects 12 and 13 at circuit nodes 1 and 0 gives
    // "... R3 2 12 1 v1 13 0 v2 vd i".
    TComplex _voltage = 0.0;
    TComplex _current = 0.0;

    // convert from adjacency list id to circuit nodeId id
    int nodeId = CircuitNodeId( obj, 0 );
    // get circuit node id to adjacency list node id
    int secondNodeId = ( _numberOfTerminals > 1 ) ? CircuitNodeId( obj, 1 ) : nodeId;

    // get voltage and/or current values, if available
    GetValues( obj, ref _voltage, ref _current, ref _voltageArray );

    if ( obj is TBasicAnalogObject ) {
        // analog graphic objects
        TBasicAnalogObject baObj = (TBasicAnalogObject)obj;
        // The node count written here is the object's full node list, which can differ from the
        // _numberOfTerminals the caller chose.
        buf = obj.ObjectTypeStr() + " "
            + baObj.ObjectTypeChar() + baObj.DeviceId.ToString() + " "
            + baObj.Nodes.NumberOfObjects.ToString();

        // Reads Nodes[i] for each i below _numberOfTerminals, so the caller's count must not
        // exceed the object's node count.
        for ( int i = 0; i < _numberOfTerminals; i++ ) {
            TNode node = (TNode)baObj.Nodes[ i ];
            TComplex _nodeVoltage = ( _voltageArray == null ) ? 0.0 : _voltageArray[ i ];
            buf += " " + node.ObjectId.Id.ToString() + " " + CircuitNodeId( obj, i ) + " " + _nodeVoltage.ToString();
        }
        buf = buf + " " + _voltage + " " + _current;
    } else if ( obj.ObjectType == TObjectTypeEnum.wireObject ) {
        // A wire row has no type prefix: it holds the wire id, the circuit node of its start node
        // and that node's voltage, then two fixed zeros where the voltage difference and current
        // would be.
        TWire wire = (TWire)obj;
        TComplex nodeVoltage = ( _voltageArray == null ) ? 0.0 : _voltageArray[ 0 ];
        buf = " " + wire.ObjectId.Id.ToString() + " "
            + CircuitNodeId( obj, 0 ) + " "
            + nodeVoltage + " "
            + 0.0 + " " + 0.0;
    }
}
/// <summary>
/// Chooses how many terminals to print for each type. Resistors, capacitors, diodes, plain sources
/// and wires get 2. An inductor gets 2 or 4 depending on its subtype, and controlled sources get 4.
/// Ground, connectors and terminals get 1, and miscellaneous, digital and IC objects get their node
/// count. Any other type sets buf to null so the caller can tell nothing was written. Source
/// subtypes outside the listed ones leave buf as it was.
/// </summary>
public void FormatObject( TBasicObject obj, ref string buf ) {
    switch ( obj.ObjectType ) {
        case TObjectTypeEnum.resistorObject:
        case TObjectTypeEnum.capacitorObject:
        case TObjectTypeEnum.diodeObject: {
            TBasicAnalogObject _obj = (TBasicAnalogObject)obj;
            FormatAnElement( _obj, ref buf, 2 );
            break;
        }
        case TObjectTypeEnum.inductorObject: {
            TInductor inductor = (TInductor)obj;
            // Only the plain inductor subtype counts as two-terminal; every other subtype, such as
            // the transformer, gets four terminals.
            int _numberOfTerminals = ( inductor.InductorType == TInductor.TInductorType.inductor ) ? 2 : 4;
            FormatAnElement( inductor, ref buf, _numberOfTerminals );
            break;
        }
        case TObjectTypeEnum.sourceObject: {
            TSource uSource = (TSource)obj;
            switch ( uSource.SourceType ) {
                case TSource.TSourceType.battery:
                case TSource.TSourceType.voltage:
                case TSource.TSourceType.current:
                    FormatAnElement( uSource, ref buf, 2 );
                    break;
                case TSource.TSourceType.VCVS:
                case TSource.TSourceType.CCVS:
                case TSource.TSourceType.VCCS:
                case TSource.TSourceType.CCCS:
                    FormatAnElement( uSource, ref buf, 4 );
                    break;
            }
            break;
        }
        case TObjectTypeEnum.miscellaneousObject: {
            TBasicAnalogObject _obj = (TBasicAnalogObject)obj;
            FormatAnElement( _obj, ref buf, _obj.Nodes.NumberOfObjects );
            break;
        }
        case TObjectTypeEnum.groundObject: {
            TBasicAnalogObject _obj = (TBasicAnalogObject)obj;
            FormatAnElement( _obj, ref buf, 1 );
            break;
        }
        case TObjectTypeEnum.wireObject: {
            FormatAnElement( obj, ref buf, 2 );
            break;
        }
        case TObjectTypeEnum.connectorObject: {
            TBasicAnalogObject _obj = (TBasicAnalogObject)obj;
            FormatAnElement( _obj, ref buf, 1 );
            break;
        }
        case TObjectTypeEnum.terminalObject: {
            TBasicAnalogObject _obj = (TBasicAnalogObject)obj;
            FormatAnElement( _obj, ref buf, 1 );
            break;
        }
        case TObjectTypeEnum.transistorObject:
        case TObjectTypeEnum.gateObject:
        case TObjectTypeEnum.digitalSourceObject:
        case TObjectTypeEnum.digitalDisplayObject:
        case TObjectTypeEnum.flipFlopObject:
        case TObjectTypeEnum.icObject: {
            TBasicAnalogObject _obj = (TBasicAnalogObject)obj;
            FormatAnElement( _obj, ref buf, _obj.Nodes.NumberOfObjects );
            break;
        }
        default: {
            buf = null;
            break;
        }
    }
}
/// <summary>
/// Writes one list as a row: list id, type name, type char plus device id of its analog object,
/// node id, circuit node id, disconnected flag and element count. A list without an analog object
/// writes an empty name, a space character and device id 0.
/// </summary>
public void FormatNode( int listId, ref string buf ) {
    TAdjacencyList aList = this.adjacencyList[ listId ];
    var numberOfElements = aList.NumberOfElements;
    var baElement = aList.BasicAnalogObject;
    char typeChar = ' ';
    int deviceId = 0;
    string typeStr = "";
    if ( baElement != null ) {
        typeChar = baElement.ObjectTypeChar();
        deviceId = baElement.DeviceId;
        typeStr = baElement.ObjectTypeStr();
    }
    buf = listId + " " + typeStr
        + " " + typeChar + deviceId
        + " " + aList.BasicObjectNodeId.Id + " " + aList.CircuitNodeId
        + " " + aList.IsDisconnected.ToString()
        + " " + numberOfElements;
    // For each analog element, the row lists the ids of every list the element points to, then its
    // name, with "-" in front when its sign is negative. Wires and other objects write only the
    // first list id they point to.
    for ( int j = 0; j < numberOfElements; j++ ) {
        // adjacency list element
        TAdjacencyElement adElement = aList.ValueOfElementAtIndex( j );

        switch ( adElement.obj.ObjectType ) {
            case TObjectTypeEnum.resistorObject:
            case TObjectTypeEnum.sourceObject:
            case TObjectTypeEnum.capacitorObject:
            case TObjectTypeEnum.inductorObject:
            case TObjectTypeEnum.transistorObject:
            case TObjectTypeEnum.diodeObject:
            case TObjectTypeEnum.terminalObject:
            case TObjectTypeEnum.miscellaneousObject:
            case TObjectTypeEnum.gateObject:
            case TObjectTypeEnum.digitalSourceObject:
            case TObjectTypeEnum.digitalDisplayObject:
            case TObjectTypeEnum.flipFlopObject:
            case TObjectTypeEnum.icObject: {
                TBasicAnalogObject _obj = (TBasicAnalogObject)adElement.obj;
                for ( int numberOfTerminals = 0; numberOfTerminals < adElement.numberOfTerminals; numberOfTerminals++ )
                    buf += " " + adElement.listIdArray[ numberOfTerminals ];
                buf = buf + " " + ( ( adElement.sign < 0 ) ? "-" : "" )
                  + _obj.ObjectTypeChar() + _obj.DeviceId + " ";
                break;
            }
            default: {
                buf += " " + adElement.listIdArray[ 0 ];
                break;
            }
        }
    }
}

// ---------------------
// Format Complex values
// ---------------------

// continue the popup string
public static string MakePopupVoltageStr( TComplex v ) {
    // A purely real value is shown as its signed value in volts; any other value is shown as
    // magnitude and phase.
    TMeter.TMeterType _meterType = TMeter.TMeterType.voltageMagnitudeAndPhaseInDegrees;
    // A purely real voltage is formatted as a number with units. A complex one goes to the
    // magnitude-and-phase meter formatter, which returns the magnitude and the angle as separate
    // strings.
    string vstr = null, angle_vstr = null, popupMeterStr = null;
    if( v.IsReal ) ValueFormatter.MakeNumberAndUnitsString( ref vstr, v.re, TObjectValueType.voltageValueType, 4 );
    else TMeter.MakeMeterStrings( _meterType, TObjectTypeEnum.resistorObject, v, v, v, ref vstr, ref angle_vstr );
    // The angle, after two spaces, is appended only for complex values; a real value appends
    // nothing.
    popupMeterStr = vstr + ( v.IsReal ? "" : "  " + angle_vstr );
    return popupMeterStr;
}
// continue the popup string
public static string MakePopupCurrentStr( TComplex c ) {
    // A purely real value is shown as its signed value in amps, as the voltage is.
    TMeter.TMeterType _meterType = TMeter.TMeterType.currentMagnitudeAndPhaseInDegrees;
    // Same scheme as the voltage string, using the current value type and the current meter type.
    string cstr = null, angle_cstr = null, popupMeterStr = null;
    if( c.IsReal ) ValueFormatter.MakeNumberAndUnitsString( ref cstr, c.re, TObjectValueType.currentValueType, 4 );
    else TMeter.MakeMeterStrings( _meterType, TObjectTypeEnum.resistorObject, c, c, c, ref cstr, ref angle_cstr );
    popupMeterStr = cstr + ( c.IsReal ? "" : "  " + angle_cstr );
    return popupMeterStr;
}
// continue the popup string
public static string MakePopupImpedanceStr( TComplex v, TComplex c ) {
    // Passes the voltage and the current to the impedance meter formatter. The angle is shown
    // unless both the voltage and the current are purely real.
    TMeter.TMeterType _meterType = TMeter.TMeterType.impedanceMagnitudeAndPhaseInDegrees;
    string vstr = null, angle_vstr = null, popupMeterStr = null;
    TMeter.MakeMeterStrings( _meterType, TObjectTypeEnum.resistorObject, v, v, c, ref vstr, ref angle_vstr );
    popupMeterStr = vstr + ( ( v.IsReal && c.IsReal ) ? "" : "  " + angle_vstr );
    return popupMeterStr;
}
// continue the popup string
public static string MakePopupFrequencyStr( double f ) {
    string fstr = null;
    // Frequency is always a plain number with units, and it has no angle part.
    ValueFormatter.MakeNumberAndUnitsString( ref fstr, f, TObjectValueType.frequencyValueType, 4 );
    return fstr;
}
/// <summary>
/// Expects at least one entry in voltageArray.
/// </summary>
public string MakePopupOneTerminalStr( TComplex[] voltageArray ) {
    string v1str = MakePopupVoltageStr( voltageArray[ 0 ] );
    string popupMeterStr = "\nv " + v1str;
    return popupMeterStr;
}
/// <summary>
/// Produces "v v1 - v2 = vd" on one line and "i current" followed by the impedance on the next.
/// voltageArray needs at least two entries.
/// </summary>
public string MakePopupTwoTerminalStr( TComplex[] voltageArray, TComplex voltageDiff, TComplex current ) {
    string v1str = MakePopupVoltageStr( voltageArray[ 0 ] );
    string v2str = MakePopupVoltageStr( voltageArray[ 1 ] );
    string vstr = MakePopupVoltageStr( voltageDiff );
    string istr = MakePopupCurrentStr( current );
    string impstr = MakePopupImpedanceStr( voltageDiff, current );

    string popupMeterStr = "\nv " + v1str + " - " + v2str + " = " + vstr + "\ni " + istr
        + ( ( voltageDiff.IsReal && current.IsReal ) ? "  " : "  " )
        + impstr;
    return popupMeterStr;
}
/// <summary>
/// Used for sources, whose current GetValues does not compute, so no current or impedance line is
/// shown.
/// </summary>
public string MakePopupTwoTerminalStr( TComplex[] voltageArray, TComplex voltageDiff ) {
    string v1str = MakePopupVoltageStr( voltageArray[ 0 ] );
    string v2str = MakePopupVoltageStr( voltageArray[ 1 ] );
    string vstr = MakePopupVoltageStr( voltageDiff );
    string popupMeterStr =
        "\nv " + v1str + " - " + v2str + " = " + vstr;
    return popupMeterStr;
}
/// <summary>
/// Prints each of four terminal voltages on its own line, so voltageArray needs at least four
/// entries.
/// </summary>
public string MakePopupFourTerminalStr( TComplex[] voltageArray ) {
    string v1 = MakePopupVoltageStr( voltageArray[ 0 ] );
    string v2 = MakePopupVoltageStr( voltageArray[ 1 ] );
    string v3 = MakePopupVoltageStr( voltageArray[ 2 ] );
    string v4 = MakePopupVoltageStr( voltageArray[ 3 ] );

    string popupMeterStr = "\nv1 " + v1 + "\nv2 " + v2 + "\nv3 " + v3 + "\nv4 " + v4;
    return popupMeterStr;
}

// Digital gate popup string
string MakePopupDigitalGateStr( TDigitalGate tObj ) {
    // The gate type name is looked up by the integer value of GateType.
    string popupStr = "\nout " + TDigitalGate.digitalGateTypeStr[ (int)tObj.GateType ];

    // sort input nodes by their Y-value if vertical or by X-value otherwise
    Dictionary< double, int > sortedNodes = new Dictionary< double, int >();
    // The first two inputs decide the orientation: if their anchor Y values differ, the inputs are
    // stacked vertically and sorted by Y, otherwise they are sorted by X. A single input is
    // compared with itself and so sorts by X.
    TNode outNode = tObj.ValueOfInputNode( 0 );
    TNode outNode1 = ( tObj.NumberOfInputs > 1 ) ? tObj.ValueOfInputNode( 1 ) : outNode;
    bool isVertical = outNode.Anchor.Y != outNode1.Anchor.Y;
    for ( int i = 0; i < tObj.NumberOfInputs; i++ ) {
        TNode tNode = tObj.ValueOfInputNode( i );
        double keyValueAscending = isVertical ? tNode.Anchor.Y : tNode.Anchor.X;
        int levelValue = tObj.InputLevel[ i ];
        // The sort coordinate is the dictionary key, so two inputs must not share a coordinate on
        // that axis; Dictionary.Add throws ArgumentException on a duplicate key.
        sortedNodes.Add( keyValueAscending, levelValue );
    }

    // Rebuilt in ascending key order so the loop below numbers the inputs along the axis. For
    // example, inputs at Y = 40 and 20 with levels 1 and 0 print "in 1. 0" then "in 2. 1".
    Dictionary< double, int > sortedAscending =
        sortedNodes.OrderBy( v => v.Key ).ToDictionary( v => v.Key, v => v.Value );

    // print input levels from top to bottom
    int n = 1;
    foreach ( var kvp in sortedAscending ) {
        popupStr += "\nin " + n + ". " + kvp.Value;
        n++;
    }

    // print out level
    popupStr += "\nout " + tObj.ValueOfDigitalOutput();

    return popupStr;
}
// BJT popup string
String MakePopupTransistorStr( TTransistor transistorObj, TComplex[] voltageArray ) {
    // Array slots 0, 1 and 2 are taken as emitter, base and collector.
    string v1str = MakePopupVoltageStr( voltageArray[ 0 ] );
    string v2str = MakePopupVoltageStr( voltageArray[ 1 ] );
    string v3str = MakePopupVoltageStr( voltageArray[ 2 ] );
    // BE = vB - vE, CE = vC - vE and CB = vC - vB. For example, E = 0 V, B = 0.7 V and C = 5 V
    // give 0.7, 5 and 4.3.
    TComplex v2MinusV1 = new TComplex( voltageArray[ 1 ] - voltageArray[ 0 ] );
    TComplex v3MinusV1 = new TComplex( voltageArray[ 2 ] - voltageArray[ 0 ] );
    TComplex v3MinusV2 = new TComplex( voltageArray[ 2 ] - voltageArray[ 1 ] );
    string v2_v1_Str = MakePopupVoltageStr( v2MinusV1 );
    string v3_v1_Str = MakePopupVoltageStr( v3MinusV1 );
    string v3_v2_Str = MakePopupVoltageStr( v3MinusV2 );

    string popupStr = "\nout "
        + TTransistor.transistorTypeStr[ (int)transistorObj.TransistorType ]
        + "\nE " + v1str + "\nB " + v2str + "\nC " + v3str
        + "\nBE " + v2_v1_Str + "\nCE " + v3_v1_Str + "\nCB " + v3_v2_Str;

    return popupStr;
}
// prepare node values or meter values for popup
public string MakePopupStr( TBasicObject obj ) {
    // A null object yields a null popup string.
    if ( obj == null ) return null;

    string popupStr = null;

    // get instantaneous voltage and current at component
    TComplex[] _voltageArray = new TComplex[ 4 ];
    TComplex _voltage = 0.0, _current = 0.0;
    GetValues( obj, ref _voltage, ref _current, ref _voltageArray );

    string str = "";
    TBasicAnalogObject baObj = obj as TBasicAnalogObject;
    // The type char and device id are added only when DeviceId is non-zero; otherwise the header
    // is the type name followed by a space.
    if ( baObj != null && baObj.DeviceId != 0 ) {
        // analog object
        str = baObj.ObjectTypeChar() + baObj.DeviceId.ToString();
    }
    popupStr = obj.ObjectTypeStr() + " " + str;

    switch ( obj.ObjectType ) {
        case TObjectTypeEnum.resistorObject: {
            TResistor resistorObj = (TResistor)obj;
            // Only the plain resistor subtype shows values; other subtypes show the header alone.
            if ( resistorObj.ResistorType == TResistor.TResistorType.resistor ) {
                popupStr += MakePopupTwoTerminalStr( _voltageArray, _voltage, _current );
            }
            break;
        }
        case TObjectTypeEnum.capacitorObject: {
            TCapacitor capacitorObj = (TCapacitor)obj;
            if ( capacitorObj.CapacitorType == TCapacitor.TCapacitorType.capacitor ) {
                popupStr += MakePopupTwoTerminalStr( _voltageArray, _voltage, _current );
            }
            break;
        }
        case TObjectTypeEnum.inductorObject: {
            TInductor inductorObj = (TInductor)obj;
            switch ( inductorObj.InductorType ) {
                case TInductor.TInductorType.inductor: {
                    popupStr += MakePopupTwoTerminalStr( _voltageArray, _voltage, _current );
                    break;
                }
                case TInductor.TInductorType.inductorTransformer: {
                    popupStr += MakePopupFourTerminalStr( _voltageArray );
                    break;
                }
            }
            break;
        }
        case TObjectTypeEnum.sourceObject: {
            TSource sourceObj = (TSource)obj;
            switch ( sourceObj.SourceType ) {
                case TSource.TSourceType.battery: {
                    popupStr += MakePopupTwoTerminalStr( _voltageArray, _voltage );
                    break;
                }
                case TSource.TSourceType.voltage: {
                    // A voltage source shows its voltage difference followed by the source's own
                    // frequency.
                    popupStr += MakePopupTwoTerminalStr( _voltageArray, _voltage ) + "  " + MakePopupFrequencyStr( sourceObj.Frequency );
                    break;
                }
                case TSource.TSourceType.current: {
                    // A current source shows its own DeviceValue as the current, since GetValues
                    // leaves source current at zero.
                    TComplex current = new TComplex( (TComplex)sourceObj.DeviceValue );
                    popupStr += MakePopupTwoTerminalStr( _voltageArray, _voltage, current ) + "  " + MakePopupFrequencyStr( sourceObj.Frequency );
                    break;
                }
                case TSource.TSourceType.VCVS:
                case TSource.TSourceType.CCVS:
                case TSource.TSourceType.VCCS:
                case TSource.TSourceType.CCCS: {
                    popupStr += MakePopupFourTerminalStr( _voltageArray );
                    break;
                }
            }
            break;
        }
        case TObjectTypeEnum.batteryObject: {
            popupStr += MakePopupTwoTerminalStr( _voltageArray, _voltage );
            break;
        }
        case TObjectTypeEnum.wireObject:
        case TObjectTypeEnum.connectorObject:
        case TObjectTypeEnum.groundObject:
        case TObjectTypeEnum.terminalObject: {
            // With digital levels present, one-node objects show the level of their circuit node
            // instead of a voltage.
            if ( HasDigitalLevels ) {
                var nodeId = CircuitNodeId( obj, 0 );
                var levelValue = digitalNodeLevel[ nodeId ];
                popupStr += "\nv " + levelValue.ToString();
            } else {
                popupStr += MakePopupOneTerminalStr( _voltageArray );
            }
            break;
        }
        case TObjectTypeEnum.digitalSourceObject: {
            TDigitalSource dsObj = (TDigitalSource)obj;
            popupStr += "\nout " + dsObj.ValueOfDigitalOutput();
            break;
        }
        case TObjectTypeEnum.digitalDisplayObject: {
            TDigitalDisplay dObj = (TDigitalDisplay)obj;
            if ( dObj.NumberOfInputs <= 1 ) {
                popupStr += "\nin " + dObj.ValueOfInputLevel( 0 );
            } else {
                for ( int i = 0; i < dObj.NumberOfInputs; i++ ) {
                    popupStr += "\nin " + ( i + 1 ) + ". " + dObj.ValueOfInputLevel( i );
                }
            }
            break;
        }
        case TObjectTypeEnum.gateObject: {
            popupStr += MakePopupDigitalGateStr( (TDigitalGate)obj );
            break;
        }
        case TObjectTypeEnum.miscellaneousObject: {
            TMiscellaneous tObj = (TMiscellaneous)obj;
            // A voltage below 1e-6 in magnitude is shown as zero voltage and zero current. The
            // per-terminal voltages in _voltageArray are left as they are.
            if ( TComplex.ValueOfAbs( _voltage ) < 1.0e-6 ) {
                _current = 0.0;
                _voltage = 0.0;
            }
            switch ( tObj.MiscellaneousType ) {
                case TMiscellaneous.TMiscellaneousType.lamp: {
                    popupStr += MakePopupTwoTerminalStr( _voltageArray, _voltage, _current );
                    break;
                }
                case TMiscellaneous.TMiscellaneousType.idealOpAmp: {
                    popupStr += MakePopupFourTerminalStr( _voltageArray );
                    break;
                }
            }
            break;
        }
        case TObjectTypeEnum.diodeObject: {
            TDiode tObj = (TDiode)obj;
            switch ( tObj.DiodeType ) {
                case TDiode.TDiodeType.diode:
                case TDiode.TDiodeType.led: {
                    // Diodes and LEDs show their state text before the values; zener diodes show
                    // only the header.
                    popupStr += "\nout " + tObj.DiodeStateStr;
                    popupStr += MakePopupTwoTerminalStr( _voltageArray, _voltage, _current );
                    break;
                }
                case TDiode.TDiodeType.zener: {
                    break;
                }
            }
            break;
        }
        case TObjectTypeEnum.transistorObject: {
            TTransistor tObj = (TTransistor)obj;
            switch ( tObj.TransistorType ) {
                case TTransistor.TTransistorType.npn:
                case TTransistor.TTransistorType.pnp: {
                    popupStr += MakePopupTransistorStr( tObj, _voltageArray );
                    break;
                }
            }
            break;
        }
        case TObjectTypeEnum.switchObject: {
            TSwitch tObj = (TSwitch)obj;
            // Replaces the whole popup string with the switch type name, dropping the header built
            // above. Only SPST and DPST switches then add their state.
            popupStr = TSwitch.switchTypeStr[ (int)tObj.SwitchType ];
            switch ( tObj.SwitchType ) {
                case TSwitch.TSwitchType.SPSTSwitch:
                case TSwitch.TSwitchType.DPSTSwitch: {
                    popupStr += "\nout " + TSwitch.switchStateStr[ (int)tObj.SwitchState ];
                    break;
                }
            }
            break;
        }
    }

    return popupStr;
}

// ----------------
// Build graph
// ----------------

// add node. if already present, skip.
public int AddNode( TBasicObject obj, TBasicObjectId nodeId ) {
    // Every node id appears in at most one list. A second object touching the same node gets the
    // existing list id back, so the two objects share that list.
    int index = FindAListNodeIndex( nodeId );
    if ( index == -1 ) {
        // not found so add a new adjacency list
        index = AddElementList( obj, nodeId );
    } else {
        // prefer a non-wire object as the object of an existing list
        TAdjacencyList aList = this.ValueOfAdjacencyList( index );
        TBasicObject tObj = aList.BasicObject;
        // An existing list held by a wire is handed to the non-wire object. For example, if a wire
        // is added first and a resistor then touches the same node, the list's BasicObject becomes
        // the resistor. SetDisconnectedElements chooses its rule by this object's type.
        if ( tObj.ObjectType == TObjectTypeEnum.wireObject
          && obj.ObjectType != TObjectTypeEnum.wireObject ) {
            aList.BasicObject = obj;
        }
    }
    return index;
}
// add directed arc between two nodes
public void AddArc( TBasicObjectId from, TBasicObjectId to, TBasicObject obj, int signFromTo, int signToFrom ) {
    // Both endpoint lists are created if they do not exist yet, so an arc never points at a
    // missing list.
    int fromIndex = AddNode( obj, from );
    int toIndex = AddNode( obj, to );
    // add arc from fromIndex to toIndex
    TAdjacencyList aFromNodeList = this.ValueOfAdjacencyList( fromIndex ); // add arc to fromIndex
    TAdjacencyList aToNodeList   = this.ValueOfAdjacencyList( toIndex );   // add arc from toIndex

    // Each endpoint list holds at most one entry per object, pointing to the opposite list with
    // its own sign. A battery added reversed gets +1 in its first node's list and -1 in its
    // second's. When both ends are the same list, the second check finds the first entry, so the
    // list holds one element that points to itself.
    int elementIndex = aFromNodeList.FindElement( obj );
    if ( elementIndex == -1 ) {
        // add element to fromNode
        aFromNodeList.AddElement( toIndex, obj, signFromTo );
    }
    elementIndex = aToNodeList.FindElement( obj );
    if ( elementIndex == -1 ) {
        // add element to aToNodeList
        aToNodeList.AddElement( fromIndex, obj, signToFrom );
    }
}
void AddBilateralTransformer( TBasicObjectId Apos1, TBasicObjectId Apos2, TBasicObjectId Bpos1, TBasicObjectId Bpos2, TBasicObject obj ) {
    // All four terminals get a list, even though only the first list receives the element.
    int A1 = AddNode( obj, Apos1 );
    int A2 = AddNode( obj, Apos2 );
    int B1 = AddNode( obj, Bpos1 );
    int B2 = AddNode( obj, Bpos2 );

    // Only the first three slots are used: the list ids of the other three terminals.
    int[] nodeArray = new int[ 10 ];
    nodeArray[ 0 ] = A2;
    nodeArray[ 1 ] = B1;
    nodeArray[ 2 ] = B2;

    // the element only appears at A1 and holds A2, B1 and B2 in nodeArray
    TAdjacencyList aNode1List = this.ValueOfAdjacencyList( A1 );
    // The element is stored once, in A1's list, with three terminals. BuildAugmentedNodeEqn reads
    // those three list ids as node2, node3 and node4, and A1's own circuit node as node1.
    if ( aNode1List.FindElement( obj ) == -1 ) {
        // add element to node A1
        int result = aNode1List.AddElement( 3, nodeArray, obj );
    }
}
// n-node object, add the nodes only
void AddBilateralTransformer( TSimpleArray<int> nodes, TBasicObject obj ) {
    // first port 0
    TBasicObjectId A_1_polarity_nodeId = new TBasicObjectId( nodes[ nodes.FirstIndex ] );
    // The first id in the array becomes the anchor list, and the loop below creates a list for
    // every later id, so each terminal of an n-node object is a node of the graph.
    int A1 = AddNode( obj, A_1_polarity_nodeId );

    // rest of the nodes
    int[] nodeArray = new int[ nodes.NumberOfEntries ];
    int ii = nodes.FirstIndex + 1;
    for ( int i = 0; ii <= nodes.LastIndex; i++ ) {
        TBasicObjectId A_0_nodeId = new TBasicObjectId( nodes[ ii ] );
        int A0 = AddNode( obj, A_0_nodeId );
        nodeArray[ i ] = A0;
        ii++;
    }

    if ( nodes.NumberOfEntries > 1 ) {
        TAdjacencyList aNode1List = this.ValueOfAdjacencyList( A1 );
        int elementIndex = aNode1List.FindElement( obj );
    }
}
void AddTwoTerminalObject( TBasicAnalogObject obj, bool reversed ) {
    TNode node1 = (TNode)obj.Nodes[ 0 ];
    TNode node2 = (TNode)obj.Nodes[ 1 ];
    // The forward direction always carries +1; only the reverse entry can carry -1.
    int sign1to2 = 1;   // directional flow across element
    int sign2to1 = 1;
    if ( reversed ) {
        sign2to1 = -1;
    }
    // Node 0 is the from-end and node 1 the to-end. This order decides which list holds the +1
    // entry.
    AddArc( node1.ObjectId, node2.ObjectId, obj, sign1to2, sign2to1 );
}
void AddFourTerminalObject( TBasicAnalogObject obj ) {
    TNode node1 = (TNode)obj.Nodes[ 0 ];
    TNode node2 = (TNode)obj.Nodes[ 1 ];
    TNode node3 = (TNode)obj.Nodes[ 2 ];
    TNode node4 = (TNode)obj.Nodes[ 3 ];
    // The object's nodes 0 to 3 become A1, A2, B1 and B2 in that order.
    AddBilateralTransformer( node1.ObjectId, node2.ObjectId, node3.ObjectId, node4.ObjectId, obj );
}
// n-node object, e.g. digital source, display, gate or flip-flop
void AddNNodeObject( int nodes, TBasicAnalogObject obj ) {
    TNode[] node = new TNode[ nodes ];
    TBasicObjectId[] nodeId = new TBasicObjectId[ nodes ];
    // Collects the raw ids of the first nodes of the object. The count passed in must not exceed
    // the object's node count, since Nodes[i] is read for each i below it.
    TSimpleArray<int> idArray = TSimpleArraySupport.IntDefaultArray();
    for ( int i = 0; i < nodes; i++ ) {
        node[ i ] = (TNode)obj.Nodes[ i ];
        nodeId[ i ] = node[ i ].ObjectId;
        idArray.Add( nodeId[ i ].Id );
    }
    AddBilateralTransformer( idArray, obj );
}
public TAddObjectResult AddObject( TBasicObject obj ) {
    switch ( obj.ObjectType ) {
        case TObjectTypeEnum.resistorObject: {
            TResistor _obj = ( TResistor )obj;
            if ( _obj.ResistorType == TResistor.TResistorType.resistor ) {
                // Resistors, capacitors and plain inductors are added unreversed, so both
                // directions carry sign +1.
                AddTwoTerminalObject( _obj, false );
                return TAddObjectResult.objectAdded;
            }
            return TAddObjectResult.objectNotAdded;
        }
        case TObjectTypeEnum.sourceObject: {
            TSource uSource = ( TSource )obj;
            switch ( uSource.SourceType ) {
                case TSource.TSourceType.battery:  {
                    // Batteries and independent sources are added reversed, so their second node's
                    // entry carries -1.
                    AddTwoTerminalObject( uSource, true );
                    return TAddObjectResult.objectAdded;
                }
                case TSource.TSourceType.voltage:
                case TSource.TSourceType.current: {
                    double source_Frequency = uSource.Frequency;
                    // Only a positive source frequency overwrites the graph's frequency. If
                    // several sources have one, the last source added wins.
                    if ( source_Frequency > 0.0 ) Frequency = uSource.Frequency;   // parameters from voltages and currents only
                    AddTwoTerminalObject( uSource, true );
                    return TAddObjectResult.objectAdded;
                }
                case TSource.TSourceType.VCVS:
                case TSource.TSourceType.CCVS:
                case TSource.TSourceType.VCCS:
                case TSource.TSourceType.CCCS: {
                    AddFourTerminalObject( uSource );
                    return TAddObjectResult.objectAdded;
                }
                default: {
                    return TAddObjectResult.objectNotAdded;
                }
            }
        }
        case TObjectTypeEnum.capacitorObject: {
            TCapacitor _obj = ( TCapacitor )obj;
            if ( _obj.CapacitorType == TCapacitor.TCapacitorType.capacitor ) {
                AddTwoTerminalObject( _obj, false );
                return TAddObjectResult.objectAdded;
            }
            return TAddObjectResult.objectNotAdded;
        }
        case TObjectTypeEnum.inductorObject: {
            TInductor _obj = (TInductor)obj;
            switch ( _obj.InductorType ) {
                case TInductor.TInductorType.inductor: {
                    AddTwoTerminalObject( _obj, false );
                    return TAddObjectResult.objectAdded;
                }
                case TInductor.TInductorType.inductorTransformer: {
                    AddFourTerminalObject( _obj );
                    return TAddObjectResult.objectAdded;
                }
                default: {
                    return TAddObjectResult.objectNotAdded;
                }
            }
        }
        case TObjectTypeEnum.miscellaneousObject: {
            TMiscellaneous tObj = (TMiscellaneous)obj;
            switch ( tObj.MiscellaneousType ) {
                case TMiscellaneous.TMiscellaneousType.idealOpAmp: {
                    AddFourTerminalObject( tObj );
                    return TAddObjectResult.objectAdded;
                }
                case TMiscellaneous.TMiscellaneousType.lamp: {
                    // Lamps, switches, diodes and transistors are replaced by their internal model
                    // objects, which are added one by one through the list overload. The object as
                    // a whole counts as added only if every model object is added.
                    TBasicObjects multiObjs = tObj.ValueOfCompletedInternalModelObjects(); // resistor model is AddTwoTerminalObject
                    TAddObjectResult retval = AddObject( multiObjs );
                    return retval;
                }
                default: {
                    return TAddObjectResult.objectNotAdded;
                }
            }
        }
        case TObjectTypeEnum.groundObject: {  // only one node so just add the node
            TGround gObj = (TGround)obj;
            switch ( gObj.GroundType ) {
                case TGround.TGroundType.chassis:
                case TGround.TGroundType.earth: {
                    TNode gNode = (TNode)gObj.Nodes[ 0 ];
                    // The ground node's list is flagged as grounded, so
                    // SetCircuitNodesInAdjacencyLists gives it, and every list wired to it,
                    // circuit node 0.
                    int result = AddNode( obj, gNode.ObjectId );
                    TAdjacencyList gList = this.ValueOfAdjacencyList( result );
                    gList.IsGrounded = true;
                    return TAddObjectResult.objectAdded;
                }
                default: {
                    return TAddObjectResult.objectNotAdded;
                }
            }
        }
        case TObjectTypeEnum.digitalSourceObject: {
            TDigitalSource dsObj = (TDigitalSource)obj;
            // A digital source contributes one node; a gate contributes its inputs plus one more
            // node.
            AddNNodeObject( 1, dsObj );
            return TAddObjectResult.objectAdded;
        }
        case TObjectTypeEnum.digitalDisplayObject: {
            TDigitalDisplay dObj = (TDigitalDisplay)obj;
            AddNNodeObject( dObj.NumberOfInputs, dObj );
            return TAddObjectResult.objectAdded;
        }
        case TObjectTypeEnum.gateObject: {
            TDigitalGate tGate = (TDigitalGate)obj;
            AddNNodeObject( tGate.NumberOfInputs + 1, tGate );
            return TAddObjectResult.objectAdded;
        }
        case TObjectTypeEnum.flipFlopObject: {
            TDigitalFlipFlop tFlipFlop = (TDigitalFlipFlop)obj;
            AddNNodeObject( tFlipFlop.Nodes.NumberOfObjects, tFlipFlop );
            return TAddObjectResult.objectAdded;
        }
        case TObjectTypeEnum.wireObject: {
            TWire wire = (TWire)obj;
            // A wire gets sign +1 both ways. ChangeNodeAndChildren follows these wire entries to
            // merge both ends into one circuit node.
            AddArc( wire.StartNodeId, wire.EndNodeId, obj, 1, 1 );
            return TAddObjectResult.objectAdded;
        }
        case TObjectTypeEnum.connectorObject: {   // only one node so just add the node
            TConnector connector = (TConnector)obj;
            // Connectors and terminals add a list but no element, so that list's element count
            // comes only from the other objects on the node.
            AddNode( obj, connector.NodeId );
            return TAddObjectResult.objectAdded;
        }
        case TObjectTypeEnum.terminalObject: { // only one node so just add the node
            TTerminal terminal = (TTerminal)obj;
            switch ( terminal.TerminalType ) {
                case TTerminal.TTerminalType.terminal:
                case TTerminal.TTerminalType.plugIn:
                case TTerminal.TTerminalType.receptacle: {
                    AddNode( obj, terminal.TerminalNodeId );
                    return TAddObjectResult.objectAdded;
                }
                default: {
                    return TAddObjectResult.objectNotAdded;
                }
            }
        }
        case TObjectTypeEnum.switchObject: {
            TSwitch sObj = (TSwitch)obj;
            switch ( sObj.SwitchType ) {
                case TSwitch.TSwitchType.SPSTSwitch:
                case TSwitch.TSwitchType.SPDTSwitch:
                case TSwitch.TSwitchType.DPSTSwitch:
                case TSwitch.TSwitchType.DPDTSwitch: {
                    TBasicObjects multiObjs = sObj.ValueOfCompletedInternalModelObjects(); // resistor model is AddTwoTerminalObject
                    TAddObjectResult retval = AddObject( multiObjs );
                    return retval;
                }
                default: {
                    return TAddObjectResult.objectNotAdded;
                }
            }
        }
        case TObjectTypeEnum.diodeObject: {
            TDiode dObj = (TDiode)obj;
            switch ( dObj.DiodeType ) {
                case TDiode.TDiodeType.diode:
                case TDiode.TDiodeType.led: {
                    TBasicObjects multiObjs = dObj.ValueOfCompletedInternalModelObjects(); // resistor model is AddTwoTerminalObject
                    TAddObjectResult retval = AddObject( multiObjs );
                    return retval;
                }
                case TDiode.TDiodeType.zener:
                default: {
                    return TAddObjectResult.objectNotAdded;
                }
            }
        }
        case TObjectTypeEnum.transistorObject: {
            TTransistor tObj = (TTransistor)obj;
            switch ( tObj.TransistorType ) {
                case TTransistor.TTransistorType.npn:
                case TTransistor.TTransistorType.pnp: {
                    TBasicObjects multiObjs = tObj.ValueOfCompletedInternalModelObjects(); // resistor model is AddTwoTerminalObject
                    TAddObjectResult retval = AddObject( multiObjs );
                    return retval;
                }
                default: {
                    return TAddObjectResult.objectNotAdded;
                }
            }
        }
    }
    return TAddObjectResult.objectNotAdded; // unknown object, skip
}
TAddObjectResult AddObject( TBasicObjects basicObjects ) {
    // Stops at the first object that is not added. Objects added before it stay in the graph. An
    // empty collection counts as added.
    foreach ( TBasicObject obj in basicObjects ) {
        TAddObjectResult retval = AddObject( obj );
        if ( retval == TAddObjectResult.objectNotAdded ) {
            return TAddObjectResult.objectNotAdded;
        }
    }
    return TAddObjectResult.objectAdded;
}

// return voltage output of either a terminal object (only this terminal type can be an output)
// or a wire object, the other two types, output anchors, cannot be probed. Both tyeps are
// 1-node analog objects
public void GetVoltage( TBasicObject obj, ref TComplex[ ] voltageArray ) {
    // Writes only slot 0, so the array needs at least one entry. It stays zero until an equation
    // has been built.
    voltageArray[ 0 ] = 0.0;
    if ( workingCircuitNodeEqn == null ) return;
    int nodeId = CircuitNodeId( obj, 0 );
    voltageArray[ 0 ] = new TComplex( workingCircuitNodeEqn.NodeVoltage( nodeId ) );
}
/// <summary>
/// Clears every slot first, then fills at most as many slots as the object has nodes. For example,
/// a four-slot array for a two-node resistor gets slots 0 and 1 filled, and slots 2 and 3 stay
/// zero.
/// </summary>
public void GetVoltages( TBasicAnalogObject baObj, ref TComplex[ ] voltageArray ) {
    // get voltages from circuit nodes
    for ( int i = 0; i < voltageArray.Length; i++ ) {
        voltageArray[ i ] = new TComplex( 0.0 );
    }

    if ( workingCircuitNodeEqn == null ) return;
    if ( !( baObj.Nodes.NumberOfObjects > 0 ) ) return;

    int count = Math.Min( voltageArray.Length, baObj.Nodes.NumberOfObjects );
    for ( int i = 0; i < count; i++ ) {
        voltageArray[ i ] = CircuitVoltage( baObj, i );
    }
}
// circuit values at the terminals of an object.
// Current through zero voltage sources, i.e., batteries, wires, ground, terminals or connectors, are
// are undefined or zero. Node analysis assumes that no current flows through these devices.
// Ohm's Law is the voltage divided by the resistance.
// Capacitor and inductors have complex impedances.
public void GetValues( TBasicObject obj, ref TComplex voltageDiff, ref TComplex current ) {
    // A four-slot scratch array lets callers that need only the difference and the current skip
    // allocating one.
    TComplex[ ] _voltageArray = new TComplex[ 4 ];
    GetValues( obj, ref voltageDiff, ref current, ref _voltageArray );
}
public void GetValues( TBasicObject _obj, ref TComplex _voltage, ref TComplex _current, ref TComplex[ ] _voltageArray ) {
    // initialize
    _voltage = 0.0;
    _current = 0.0;
    // Before the equation exists, the outputs stay zero and the voltage array is left as the
    // caller passed it.
    if ( workingCircuitNodeEqn == null ) return;
    // get instantaneous voltage and current at component
    TObjectTypeEnum objType = _obj.ObjectType;
    switch ( objType ) {
        case TObjectTypeEnum.resistorObject:
        case TObjectTypeEnum.sourceObject:
        case TObjectTypeEnum.batteryObject:
        case TObjectTypeEnum.capacitorObject:
        case TObjectTypeEnum.inductorObject:
        case TObjectTypeEnum.transistorObject:
        case TObjectTypeEnum.diodeObject:
        case TObjectTypeEnum.miscellaneousObject: {
            TBasicAnalogObject baObj = (TBasicAnalogObject)_obj;
            GetVoltages( baObj, ref _voltageArray );

            // single value ... for one or two node elements
            if ( _voltageArray[ 0 ] > _voltageArray[ 1 ] )
                _voltage = _voltageArray[ 0 ] - _voltageArray[ 1 ];
            else
                _voltage = _voltageArray[ 1 ] - _voltageArray[ 0 ];

            // for one and two node elements there is a single complex value for current.
            objType = _obj.ObjectType;
            switch ( objType ) {
                case TObjectTypeEnum.resistorObject: {
                    double resistance = baObj.DeviceValue;
                    // Ohm's law. For example, 3 V across 1500 ohms gives 0.002 A. A resistance of
                    // zero leaves the current at zero.
                    if ( resistance != 0.0 ) _current = _voltage / resistance;
                    break;
                }
                case TObjectTypeEnum.capacitorObject: {
                    double capacitance = baObj.DeviceValue;
                    var _frequency = Frequency;
                    if ( capacitance != 0.0 && _frequency != 0.0 ) {
                        // Capacitive reactance is X = -1 / (2 pi f C), and the current is V
                        // divided by jX. For example, f = 1000 and C = 1e-6 give X of about
                        // -159.15 ohms. A zero frequency, as in DC analysis, leaves the current at
                        // zero.
                        double reactance = -1.0 / ( 2.0 * Math.PI * _frequency * capacitance );
                        _current = TComplex.DivideByImaginary( _voltage, reactance );
                    }
                    break;
                }
                case TObjectTypeEnum.inductorObject: {
                    double inductance = baObj.DeviceValue;
                    var _frequency = Frequency;
                    if ( inductance != 0.0 && _frequency != 0.0 ) {
                        // Inductive reactance is X = 2 pi f L. For example, f = 1000 and L = 0.01
                        // give X of about 62.83 ohms.
                        double reactance = 2.0 * Math.PI * _frequency * inductance;
                        _current = TComplex.DivideByImaginary( _voltage, reactance );
                    }
                    break;
                }
                case TObjectTypeEnum.sourceObject:
                case TObjectTypeEnum.batteryObject: {
                    // Source and battery currents are not derived here and stay zero. The
                    // current-source popup shows the device value instead.
                    break;
                }
                case TObjectTypeEnum.miscellaneousObject: {
                    TMiscellaneous tObj = (TMiscellaneous)_obj;
                    switch ( tObj.MiscellaneousType ) {
                        case TMiscellaneous.TMiscellaneousType.idealOpAmp: {
                            break;
                        }
                        case TMiscellaneous.TMiscellaneousType.lamp: {
                            // A lamp uses its own resistance value rather than DeviceValue.
                            double resistance = tObj.LampResistance;
                            if ( resistance != 0.0 ) _current = _voltage / resistance;
                            break;
                        }
                    }
                    break;
                }
                case TObjectTypeEnum.diodeObject: {
                    TDiode tObj = (TDiode)_obj;
                    switch ( tObj.DiodeType ) {
                        case TDiode.TDiodeType.diode:
                        case TDiode.TDiodeType.led: {
                            // Diodes and LEDs use their current DiodeResistance value, so the
                            // current follows whatever resistance that property reports.
                            double resistance = tObj.DiodeResistance;
                            if ( resistance != 0.0 ) _current = _voltage / resistance;
                            break;
                        }
                    }
                    break;
                }
                case TObjectTypeEnum.transistorObject: {
                    TTransistor tObj = (TTransistor)_obj;
                    switch ( tObj.TransistorType ) {
                        // Transistor currents are not derived here; the transistor popup shows
                        // only node voltages and their differences.
                        case TTransistor.TTransistorType.npn: {
                            break;
                        }
                        case TTransistor.TTransistorType.pnp: {
                            break;
                        }
                    }
                    break;
                }
                case TObjectTypeEnum.wireObject: {
                    break;
                }
                case TObjectTypeEnum.connectorObject: {
                    break;
                }
                case TObjectTypeEnum.groundObject: {
                    break;
                }
            }

            break;
        }
        // Single-node objects report their node voltage as _voltage and leave the current at zero.
        // Ground and types not listed below keep both values at zero.
        case TObjectTypeEnum.terminalObject: {
            TBasicAnalogObject baObj = (TBasicAnalogObject)_obj;
            GetVoltages( baObj, ref _voltageArray );
            _voltage = _voltageArray[ 0 ];
            break;
        }
        case TObjectTypeEnum.wireObject: {
            // A wire is read through GetVoltage, which uses the circuit node of its start node.
            GetVoltage( _obj, ref _voltageArray );
            _voltage = _voltageArray[ 0 ];
            break;
        }
        case TObjectTypeEnum.connectorObject: {
            TBasicAnalogObject baObj = (TBasicAnalogObject)_obj;
            GetVoltages( baObj, ref _voltageArray );
            _voltage = _voltageArray[ 0 ];
            break;
        }
    }

}

// return the circuit node for the analog terminal object
public int FindCircuitNodeId( TObjectTypeEnum objType, int deviceId, TBasicObjects basicObjects ) {
    // Takes the first object of the requested type and device id. Only terminal objects are
    // resolved, through their terminal node's list. Any other type keeps the loop going and ends
    // with -1, as does a missing object or a node that has no list.
    foreach ( TBasicObject obj in basicObjects ) {

        TBasicAnalogObject baObj = obj as TBasicAnalogObject;
        if ( baObj == null ) continue;
        if ( baObj.ObjectType != objType || baObj.DeviceId != deviceId ) continue;

        TObjectTypeEnum _objType = objType;
        switch ( _objType ) {
            case TObjectTypeEnum.terminalObject: {
                TTerminal terminal = baObj as TTerminal;
                if ( terminal != null ) {
                    // convert from terminal objectId to adjacency list nodeId
                    TBasicObjectId nodeId = terminal.TerminalNodeId;
                    int index = FindAListNodeIndex( nodeId );
                    if ( index == -1 ) return -1;
                    TAdjacencyList aList = this.ValueOfAdjacencyList( index );
                    int cnodeId = aList.CircuitNodeId;
                    return cnodeId;
                }
                break;
            }
            default: {
                break;
            }
        }
    }
    return -1;  // didn't find requested terminal object of type and deviceId
}

// Node assignments must begin with node 0 being ground and have either complete numbering with no "holes"
// or define a circuit node count. Call setci/rcuitNodesInAdjacencyLists() to make sure this requirement is met.
public int SetCircuitNodesInAdjacencyLists() {
    // An empty graph has zero circuit nodes.
    if ( this.NumberOfAdjacencyLists < 1 ) return 0;
    // zero out adjacency node Ids
    int circuitNodeId = 0;
    // Marks are indexed by list id here, one for each list.
    nodeMarks.Reset( this.NumberOfAdjacencyLists );

    // find grounded nodes first (if any), 1 or more

    bool isGrounded = false;
    // Every grounded list, together with all lists wired to it, gets circuit node 0, so separate
    // ground symbols share one node.
    for ( int i = 0; i < NumberOfAdjacencyLists; i++ ) {
        int listId = i;
        if ( nodeMarks.GetVisited( listId ) ) continue;
        TAdjacencyList adjList = this.ValueOfAdjacencyList( listId );
        if ( adjList.IsGrounded ) {
            ChangeNodeAndChildren( listId, 0 );   // set grounded to node 0, circuitNodeId = 0...
            isGrounded = true;
        }
    }
    // Without any ground, numbering starts at 0, so the first unvisited list takes the place of
    // ground.
    if ( isGrounded ) circuitNodeId++; // start nodeIds for ungrounded adjacency lists at circuitId = 1

    // find other nodes, setting new numbers at each node
    for ( int i = 0; i < NumberOfAdjacencyLists; i++ ) {       // index
        int listId = i;
        if ( nodeMarks.GetVisited( listId ) ) continue;
        ChangeNodeAndChildren( listId, circuitNodeId );
        circuitNodeId++;
    }
    return circuitNodeId;
}
// set the circuit node of a list and of all lists joined to it by wires
void ChangeNodeAndChildren( int listId, int circuitNodeId ) {
    // Spreads a number depth-first, following only wire elements; any other element ends the
    // spread at its node. A list is marked before the recursion, so loops of wires end.
    TAdjacencyList aList = this.ValueOfAdjacencyList( listId );
    aList.CircuitNodeId = circuitNodeId;
    nodeMarks.SetVisited( listId );
    for ( int j = 0; j < aList.NumberOfElements; j++ ) {
        TAdjacencyElement aElement = aList.ValueOfElementAtIndex( j );
        TBasicObject obj = aElement.obj;
        if ( obj != null && obj.ObjectType == TObjectTypeEnum.wireObject
          && !nodeMarks.GetVisited( aElement.listIdArray[ 0 ] ) ) {
            ChangeNodeAndChildren( aElement.listIdArray[ 0 ], circuitNodeId );
        }
    }
}

// mark all connected grounds as disconnected.
// A complete graph is built for analysis, so the adjacency lists (aList) forming
// unconnected subcircuits need to be removed so the no-ground condition can be tested.
// Some circuits will have the disconnected subcircuits marked, but not all.
public void SetDisconnectedElements() {
    // set n-element aLists isDisconnected at startup or after add-a-node-element
    // .. disconnected circuit would have non-zero elements, possibly be weakly
    // connected to subcircuits.
    bool hasDisconnectedAList = true;   // there is at least one disconnect .. while loop
    // Each pass can only flag more lists, and lists already flagged are skipped. The loop
    // therefore stops after the first pass that flags nothing new.
    while ( hasDisconnectedAList ) {    // for complicated circuits one iteration may not be enough
        hasDisconnectedAList = false;
        for ( int i = 0; i < NumberOfAdjacencyLists; i++ ) {
            int listId = i;
            TAdjacencyList aList = this.ValueOfAdjacencyList( listId );
            if ( aList.IsDisconnected ) continue;   // just skip to next list
            // The rule applied depends on the list's BasicObject, which AddNode sets to a non-wire
            // object whenever one touches the node.
            var obj = aList.BasicObject;   // handy object
            switch ( obj.ObjectType ) {
                // analog elements with two and four nodes
                case TObjectTypeEnum.resistorObject:
                case TObjectTypeEnum.capacitorObject: {
                    // A node of a two-terminal element needs at least one more element besides
                    // that element. For example, a resistor end that touches nothing else holds
                    // only the resistor's own entry, so its list is flagged.
                    if ( aList.NumberOfElements < 2 )
                        aList.IsDisconnected = true;
                    break;
                }
                case TObjectTypeEnum.sourceObject: {
                    TSource source = (TSource)obj;
                    switch ( source.SourceType ) {
                        case TSource.TSourceType.battery:
                        case TSource.TSourceType.voltage:
                        case TSource.TSourceType.current: {
                            if ( aList.NumberOfElements < 2 )
                                aList.IsDisconnected = true;
                            break;
                        }
                        case TSource.TSourceType.VCVS:
                        case TSource.TSourceType.CCVS:
                        case TSource.TSourceType.VCCS:
                        case TSource.TSourceType.CCCS: {
                            // A four-terminal element sits only in its first node's list, so one
                            // element is enough there.
                            if ( aList.NumberOfElements < 1 )
                                aList.IsDisconnected = true;
                            break;
                        }
                    }
                    break;
                }
                case TObjectTypeEnum.inductorObject: {
                    TInductor inductor = (TInductor)obj;
                    switch ( inductor.InductorType ) {
                        case TInductor.TInductorType.inductor: {
                            if ( aList.NumberOfElements < 2 )
                                aList.IsDisconnected = true;
                            break;
                        }
                        case TInductor.TInductorType.inductorTransformer: {
                            if ( aList.NumberOfElements < 1 )
                                aList.IsDisconnected = true;
                            break;
                        }
                    }
                    break;
                }
                case TObjectTypeEnum.miscellaneousObject: {
                    TMiscellaneous tObj = (TMiscellaneous)obj;
                    switch ( tObj.MiscellaneousType ) {
                        case TMiscellaneous.TMiscellaneousType.idealOpAmp: {
                            if ( aList.NumberOfElements < 1 )
                                aList.IsDisconnected = true;
                            break;
                        }
                    }
                    break;
                }
                case TObjectTypeEnum.groundObject: {
                    TGround gObj = (TGround)obj;
                    switch ( gObj.GroundType ) {
                        case TGround.TGroundType.chassis:
                        case TGround.TGroundType.earth: {
                            if ( aList.NumberOfElements < 1 )
                                aList.IsDisconnected = true;
                        }
                        break;
                    }
                    break;
                }
                // analog objects with one node
                case TObjectTypeEnum.wireObject:
                case TObjectTypeEnum.connectorObject: {
                    // A wire end needs a second element on its node; a single wire entry means the
                    // wire ends in empty space.
                    if ( aList.NumberOfElements < 2 )
                        aList.IsDisconnected = true;
                    break;
                }
                case TObjectTypeEnum.terminalObject: {
                    TTerminal tObj = (TTerminal)obj;
                    switch ( tObj.TerminalType ) {
                        case TTerminal.TTerminalType.terminal:
                        case TTerminal.TTerminalType.plugIn:
                        case TTerminal.TTerminalType.receptacle: {
                            if ( aList.NumberOfElements < 1 )
                                aList.IsDisconnected = true;
                            break;
                        }
                    }
                    break;
                }
                // specialized analog elements
                case TObjectTypeEnum.batteryObject: {
                    // These types have no rule of their own; only the neighbour check below
                    // applies to them.
                    break;
                }
                case TObjectTypeEnum.valueSliderObject: {
                    break;
                }
                case TObjectTypeEnum.goalSeekerObject: {
                    break;
                }
                case TObjectTypeEnum.meterObject: {
                    break;
                }
                case TObjectTypeEnum.analyzerObject: {
                    break;
                }
                case TObjectTypeEnum.transistorObject: {
                    break;
                }
                case TObjectTypeEnum.terminalToTerminalObject: {
                    break;
                }
            }

            // node with disconnected adjacent elements is disconnected since not
            // attached to ground reference
            if ( aList.NumberOfElements >= 1 ) {
                // Counts entries whose first target list is already flagged.
                int disconnectCount = 0;
                for ( int j = 0; j < aList.NumberOfElements; j++ ) {
                    TAdjacencyElement aElement = aList.ValueOfElementAtIndex( j );
                    int aListId = aElement.listIdArray[ 0 ];
                    TAdjacencyList adjAList = this.ValueOfAdjacencyList( aListId );
                    if ( adjAList.IsDisconnected ) disconnectCount++;
                }
                // disconnected if all but at most one connected node are disconnected
                if ( disconnectCount > 0 && disconnectCount >= aList.NumberOfElements - 1 ) {
                    aList.IsDisconnected = true;
                }
            }

            if ( aList.IsDisconnected ) {
                // Only lists flagged in this pass get here, because lists flagged earlier were
                // skipped, so any new flag forces another pass.
                hasDisconnectedAList = true;
            }
        }
    }
}

// build the node equation from the adjacency lists
public void BuildAugmentedNodeEqn( int _circuitNodes ) {
    // The size is the circuit node count, normally the value returned by
    // SetCircuitNodesInAdjacencyLists, which must run first so that every list has its number.
    circuitNodeEqn = new TAugmentedNodeEqn( _circuitNodes );

    // marks sized to the object id range
    nodeMarks.Reset( TBasicObjectId.ValueOfNextObjectId() + 10 );

    // add element to node eqn for each element in adjacency list of node i
    for ( int i = 0; i < this.NumberOfAdjacencyLists; i++ ) {
        int listId = i;
        TAdjacencyList aList = this.ValueOfAdjacencyList( listId );
        int node1 = aList.CircuitNodeId;

        for ( int j = 0; j < aList.NumberOfElements; j++ ) {
            // get arguments
            TAdjacencyElement aElement = aList.ValueOfElementAtIndex( j );
            TBasicObject obj = aElement.obj;

            // flag device to prevent multiple nodeEqn additions
            TBasicObjectId deviceId = obj.ObjectId;
            // A two-terminal object sits in two lists, but only the first one reached in list-id
            // order adds it. That list supplies node1, node2 and the sign together. A reversed
            // source first seen from its second node therefore arrives with its nodes swapped and
            // sign -1.
            if ( nodeMarks.GetVisited( deviceId.Id ) ) continue;

            int listId2 = aElement.listIdArray[ 0 ];
            TAdjacencyList aList2 = this.ValueOfAdjacencyList( listId2 );
            int node2 = aList2.CircuitNodeId;

            // Two-terminal elements keep node3 and node4 at 0, the ground number.
            int node3 = 0, node4 = 0;

            // Entries from AddBilateralTransformer carry three list ids, which become node2, node3
            // and node4.
            if ( aElement.numberOfTerminals >= 2 ) {
                int index2 = aElement.listIdArray[ 1 ];
                TAdjacencyList aList3 = this.ValueOfAdjacencyList( index2 );
                int _node3 = aList3.CircuitNodeId;
                node3 = _node3;
            }
            if ( aElement.numberOfTerminals >= 3 ) {
                int index3 = aElement.listIdArray[ 2 ];
                TAdjacencyList aList4 = this.ValueOfAdjacencyList( index3 );
                int _node4 = aList4.CircuitNodeId;
                node4 = _node4;
            }
            // The sign set for this list direction is passed along. A source added in reverse
            // gets -1 only from its second node.
            this.circuitNodeEqn.AddObjToNodeEqn( node1, node2, node3, node4, obj, aElement.sign );

            // mark as done
            nodeMarks.SetVisited( deviceId.Id );
        }
    }

    // Solving works on this copy, so ResetWorkingEqn can restore the assembled equation later.
    workingCircuitNodeEqn = new TAugmentedNodeEqn( circuitNodeEqn );
}
// copy node equation to working equation
public void ResetWorkingEqn() {
    // Call only after BuildAugmentedNodeEqn. This throws away any changes made to the working copy
    // by ApplyFrequency or Solve.
    this.workingCircuitNodeEqn = new TAugmentedNodeEqn( circuitNodeEqn );
}
public void ApplyFrequency( double freq ) {
    // Changes only the working copy, which must already exist.
    this.workingCircuitNodeEqn.ApplyFrequency( freq );
}
// working node eqn is not disturb if there are no ground or no node eqns. Otherwise, the
// working eqn is modified by the solver.
public int SolveNodeEqn() {
    var assemblyIndex = 0;
    // Returns 0 without solving when no equation has been built or there are no circuit nodes;
    // otherwise it returns Solve's result.
    if ( workingCircuitNodeEqn != null && NumberOfCircuitNodes > 0 ) assemblyIndex = workingCircuitNodeEqn.Solve();
    return assemblyIndex;
}
// circuitt node eqn is not disturbed
public void FormatAdmittanceMatrixRow( int row, ref string str ) {
    // Reads the working copy, so after solving the row reflects the solver's changes.
    this.workingCircuitNodeEqn.FormatAdmittanceMatrixRow( row, ref str );
}

} // class TGraph

} // namespace DrawToolsLib
