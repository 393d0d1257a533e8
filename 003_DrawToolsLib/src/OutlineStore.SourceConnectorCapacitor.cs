using System.Windows;

using Utilities;

namespace DrawToolsLib {
	public partial class OutlineStore {
		public partial class Source {
			/// <summary>
			/// All outline fields are filled in this static constructor, and each statement reads
			/// fields set above it. Keep the segment point arrays ahead of the segment tables, and
			/// keep both ahead of staticOutlineInfo.
			/// </summary>
			static Source() {
				// source line definitions
				batterySeg1Pts = OutlineStore.OUTLINE_LINE_SEG(-10, 0, -3, 0, 3);
				batterySeg2Pts = OutlineStore.OUTLINE_LINE_SEG(-3, -4, -3, 4, 3);
				batterySeg3Pts = OutlineStore.OUTLINE_LINE_SEG(-1, -2, -1, 2, 3);
				batterySeg4Pts = OutlineStore.OUTLINE_LINE_SEG(1, -4, 1, 4, 3);
				batterySeg5Pts = OutlineStore.OUTLINE_LINE_SEG(3, -2, 3, 2, 3);
				batterySeg6Pts = OutlineStore.OUTLINE_LINE_SEG(3, 0, 10, 0, 3);
				voltageSeg1Pts = OutlineStore.OUTLINE_LINE_SEG(-10, 0, -5, 0, 3);
				voltageSeg2Pts = OutlineStore.OUTLINE_LINE_SEG(5, 0, 10, 0, 3);
				// The start and end points are both (-5, 0), with centre (0, 0) and radius 5, so
				// the arc closes into a full circle. Its left and right edges meet the leads at x
				// = ±5.
				voltageSeg3Pts = OutlineStore.OUTLINE_ARC_SEG(-5, 0, -5, 0, 0, 0, 5, 3);
				// The labels sit at x = ±7, outside the circle of radius 5 and beside the leads.
				voltageSeg4Pts = OutlineStore.OUTLINE_STRING(-7, 0, 1, "+", 1, 12);
				voltageSeg5Pts = OutlineStore.OUTLINE_STRING(7, 0, 1, "-", 1, 12);
				currentSeg1Pts = OutlineStore.OUTLINE_LINE_SEG(-3, 0, 3, 0, 3);
				currentSeg2Pts = OutlineStore.OUTLINE_POLY3_SEG(1, -1, 3, 0, 1, 1, 3);

				// dependent source circle definitions
				dsSeg1Pts = OutlineStore.OUTLINE_CIRCLE_SEG(-4, -10, 1, dependentSourceScale);
				dsSeg2Pts = OutlineStore.OUTLINE_CIRCLE_SEG(-4, 10, 1, dependentSourceScale);
				dsSeg3Pts = OutlineStore.OUTLINE_CIRCLE_SEG(4, -10, 1, dependentSourceScale);
				dsSeg4Pts = OutlineStore.OUTLINE_CIRCLE_SEG(4, 10, 1, dependentSourceScale);
				// dsSeg5 and dsSeg6 appear only in the CCVS and CCCS tables, as a line on the left
				// side with a filled arrowhead. dsSeg7 to dsSeg9 appear only in the VCVS and VCCS
				// tables.
				dsSeg5Pts = OutlineStore.OUTLINE_LINE_SEG(-4, -10, -4, 10, dependentSourceScale);
				dsSeg6Pts = OutlineStore.OUTLINE_POLY3_SEG(-5,-1, -4, 1, -3, -1, dependentSourceScale);
				dsSeg7Pts = OutlineStore.OUTLINE_LINE_SEG(-2, -10, -2, -8, dependentSourceScale);
				dsSeg8Pts = OutlineStore.OUTLINE_LINE_SEG(-3, -9, -1, -9, dependentSourceScale);
				dsSeg9Pts = OutlineStore.OUTLINE_LINE_SEG(-3, 9, -1, 9, dependentSourceScale);
				// dsSeg10 to dsSeg13 are four short pieces along y = 10 from x = -3 to x = 4, with
				// gaps of 1 between them, so they draw as a dashed line.
				dsSeg10Pts = OutlineStore.OUTLINE_LINE_SEG(-3, 10, -2, 10, dependentSourceScale);
				dsSeg11Pts = OutlineStore.OUTLINE_LINE_SEG(-1, 10, 0, 10, dependentSourceScale);
				dsSeg12Pts = OutlineStore.OUTLINE_LINE_SEG(1, 10, 2, 10, dependentSourceScale);
				dsSeg13Pts = OutlineStore.OUTLINE_LINE_SEG(3, 10, 4, 10, dependentSourceScale);
				// These are eight points: (4,-10), (4,-5), (-1,0), (4,5), (4,10), then back
				// through (4,5), (9,0) and (4,-5). The path covers the right lead and closes a
				// diamond between x = -1 and x = 9 by going back over (4,5) and (4,-5).
				dsSeg14Pts = OutlineStore.OUTLINE_LINE8_SEG(4, -10, 4, -5, -1, 0, 4, 5, 4, 10, 4, 5, 9, 0, 4, -5, dependentSourceScale);

				// for a VCVS and CCVS, need to add these
				dsSeg15Pts = OutlineStore.OUTLINE_LINE_SEG(3, -3, 5, -3, dependentSourceScale);
				// dsSeg15 and dsSeg17 are short horizontal bars at y = -3 and y = 3, centred on x
				// = 4. dsSeg16 crosses the upper bar, turning it into a plus above a minus inside
				// the diamond.
				dsSeg16Pts = OutlineStore.OUTLINE_LINE_SEG(4, -4, 4, -2, dependentSourceScale);
				dsSeg17Pts = OutlineStore.OUTLINE_LINE_SEG(3, 3, 5, 3, dependentSourceScale);

				// for a VCCS and CCCS, need to add these
				dsSeg18Pts = OutlineStore.OUTLINE_LINE_SEG(4, -3, 4, 3, dependentSourceScale);
				// The arrow tip is at (4, 3), the lower end of dsSeg18, so it points toward +y.
				dsSeg19Pts = OutlineStore.OUTLINE_POLY3_SEG(3, 1, 4, 3, 5, 1, dependentSourceScale);

				// structure to hold full figure outline
				batterySeg = new TStaticOutlineSegment[] {
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, batterySeg1Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, batterySeg2Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, batterySeg3Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, batterySeg4Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, batterySeg5Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, batterySeg6Pts),
				};

				voltageSeg = new TStaticOutlineSegment[] {
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, voltageSeg1Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, voltageSeg2Pts),
					new TStaticOutlineSegment(TOutlineType.outlineArcSegment, voltageSeg3Pts),
					new TStaticOutlineSegment(TOutlineType.outlineStr, voltageSeg4Pts),
					new TStaticOutlineSegment(TOutlineType.outlineStr, voltageSeg5Pts),
				};

				// This reuses the voltage source's two leads and circle, then draws an arrow
				// inside the circle in place of the "+" and "-" labels. Changing voltageSeg1..3
				// changes both symbols.
				currentSeg = new TStaticOutlineSegment[] {
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, voltageSeg1Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, voltageSeg2Pts),
					new TStaticOutlineSegment(TOutlineType.outlineArcSegment, voltageSeg3Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, currentSeg1Pts),
					new TStaticOutlineSegment(TOutlineType.outlineFilledPolygon, currentSeg2Pts),
				};

				// All four dependent-source tables begin with the same nine segments: the four
				// dots, the dashes and the diamond. Each table then adds either the left-side
				// marks (VC or CC) and either the plus/minus or the arrow (VS or CS).
				VCVSSeg = new TStaticOutlineSegment[] {
					new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, dsSeg1Pts),
					new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, dsSeg2Pts),
					new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, dsSeg3Pts),
					new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, dsSeg4Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg10Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg11Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg12Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg13Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg14Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg7Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg8Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg9Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg15Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg16Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg17Pts),
				};

				CCVSSeg = new TStaticOutlineSegment[] {
					new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, dsSeg1Pts),
					new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, dsSeg2Pts),
					new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, dsSeg3Pts),
					new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, dsSeg4Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg10Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg11Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg12Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg13Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg14Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg5Pts),
					new TStaticOutlineSegment(TOutlineType.outlineFilledPolygon, dsSeg6Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg15Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg16Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg17Pts),
				};

				VCCSSeg = new TStaticOutlineSegment[] {
					new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, dsSeg1Pts),
					new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, dsSeg2Pts),
					new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, dsSeg3Pts),
					new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, dsSeg4Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg10Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg11Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg12Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg13Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg14Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg7Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg8Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg9Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg18Pts),
					new TStaticOutlineSegment(TOutlineType.outlineFilledPolygon, dsSeg19Pts),
				};

				CCCSSeg = new TStaticOutlineSegment[] {
					new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, dsSeg1Pts),
					new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, dsSeg2Pts),
					new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, dsSeg3Pts),
					new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, dsSeg4Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg10Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg11Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg12Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg13Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg14Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg5Pts),
					new TStaticOutlineSegment(TOutlineType.outlineFilledPolygon, dsSeg6Pts),
					new TStaticOutlineSegment(TOutlineType.outlineLineSegment, dsSeg18Pts),
					new TStaticOutlineSegment(TOutlineType.outlineFilledPolygon, dsSeg19Pts),
				};

				// nodes for battery and CC/VC devices
				batteryNodes = new TStaticOutlinePoint[] {
					new TStaticOutlinePoint(-30, 0),
					new TStaticOutlinePoint(30, 0),
				};

				dependentSourceNodes = new TStaticOutlinePoint[] {
					new TStaticOutlinePoint(-16, -40),
					new TStaticOutlinePoint(-16, 40),
					new TStaticOutlinePoint(16, -40),
					new TStaticOutlinePoint(16, 40),
				};

				// normalize outlines -- needs to be in order corresponding to type defs in enum
				normalizedSourceOutline0 = new TDeviceOutline(batterySeg, batteryNodes, Utilities.geom.nilPoint);
				// The battery, voltage source and current source share one node array. Their lead
				// tips at x = ±10 line up with nodes at ±30, because 10 × 3 = 30 and 3 is the last
				// argument of their segments.
				normalizedSourceOutline1 = new TDeviceOutline(voltageSeg, batteryNodes, Utilities.geom.nilPoint);
				normalizedSourceOutline2 = new TDeviceOutline(currentSeg, batteryNodes, Utilities.geom.nilPoint);
				// The four dependent sources share four nodes. These match the corner dots at (±4,
				// ±10) scaled by the last argument 4: 4 × 4 = 16 and 10 × 4 = 40. Keep the node
				// order matched to dsSeg1..dsSeg4.
				normalizedSourceOutline3 = new TDeviceOutline(VCVSSeg, dependentSourceNodes, Utilities.geom.nilPoint);
				normalizedSourceOutline4 = new TDeviceOutline(CCVSSeg, dependentSourceNodes, Utilities.geom.nilPoint);
				normalizedSourceOutline5 = new TDeviceOutline(VCCSSeg, dependentSourceNodes, Utilities.geom.nilPoint);
				normalizedSourceOutline6 = new TDeviceOutline(CCCSSeg, dependentSourceNodes, Utilities.geom.nilPoint);

				// A zero offset is shared by every source entry.
				sourceCreateOffset = new TStaticOutlinePoint(0, 0);

				// An entry's index here is its position among the type defs in the enum. Inserting
				// or reordering entries shifts every later index.
				staticOutlineInfo = new TNormalizedOutlineStruct[] {
					new TNormalizedOutlineStruct(normalizedSourceOutline0, sourceCreateOffset),
					new TNormalizedOutlineStruct(normalizedSourceOutline1, sourceCreateOffset),
					new TNormalizedOutlineStruct(normalizedSourceOutline2, sourceCreateOffset),
					new TNormalizedOutlineStruct(normalizedSourceOutline3, sourceCreateOffset),
					new TNormalizedOutlineStruct(normalizedSourceOutline4, sourceCreateOffset),
					new TNormalizedOutlineStruct(normalizedSourceOutline5, sourceCreateOffset),
					new TNormalizedOutlineStruct(normalizedSourceOutline6, sourceCreateOffset),
				};
			}
		}

		/// <summary>
		/// Unlike Source, this class uses field initializers. C# runs them in textual order, so a
		/// field moved above one it reads would see null.
		/// </summary>
		public class Connector {
			/// <summary>
			/// connectorScale is passed as the last argument of all three point helpers below, not
			/// only the circle.
			/// </summary>
			const int connectorScale = 2; 

			// connector line definitions
			public readonly static TStaticOutlinePoint[] connectorSeg1Pts = OutlineStore.OUTLINE_CIRCLE_SEG(0, 0, 1.5, connectorScale);
			/// <summary>
			/// The two invisible points at (-3, -3) and (3, 3) span a 6 × 6 square around the dot,
			/// which has radius 1.5. The visible dot alone reaches only ±1.5.
			/// </summary>
			public readonly static TStaticOutlinePoint[] connectorSeg2Pts = OutlineStore.OUTLINE_INVISIBLE_POINT(-3, -3, connectorScale);
			public readonly static TStaticOutlinePoint[] connectorSeg3Pts = OutlineStore.OUTLINE_INVISIBLE_POINT(3, 3, connectorScale);

			// structure to hold full figure outline
			public readonly static TStaticOutlineSegment[] connectorSeg = {
				new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, connectorSeg1Pts),
				new TStaticOutlineSegment(TOutlineType.outlineInvisiblePoint, connectorSeg2Pts),
				new TStaticOutlineSegment(TOutlineType.outlineInvisiblePoint, connectorSeg3Pts),
			};

			/// <summary>
			/// The single node is at the dot's centre.
			/// </summary>
			public readonly static TStaticOutlinePoint[] connectorNodes = {
				new TStaticOutlinePoint(0, 0),
			};

			// normalize outlines -- needs to be in order corresponding to type defs in enum
			public readonly static TDeviceOutline normalizedConnectorOutline = new TDeviceOutline(connectorSeg, connectorNodes, Utilities.geom.nilPoint);

			public readonly static TStaticOutlinePoint connectorCreateOffset = new TStaticOutlinePoint(0 ,0);

			public readonly static TNormalizedOutlineStruct[] staticOutlineInfo = {
				new TNormalizedOutlineStruct(normalizedConnectorOutline, connectorCreateOffset),
			};
		}

		public class Capacitor {
			// constants used uniquely in the capacitor class
			const int NUM_ARC_STEPS = 3;

			// capacitor line definitions
			public readonly static TStaticOutlinePoint[] capacitorSeg1Pts = OutlineStore.OUTLINE_LINE_SEG(-10, 0, -1, 0, 3);
			public readonly static TStaticOutlinePoint[] capacitorSeg2Pts = OutlineStore.OUTLINE_LINE_SEG(-1, -4, -1, 4, 3);
			/// <summary>
			/// The arc runs from (3, -4) to (3, 4) through its centre at (6, 0), bulging toward the
			/// straight plate at x = -1. The right lead starts at x = 1, leaving a gap between the
			/// plates.
			/// </summary>
			public readonly static TStaticOutlinePoint[] capacitorSeg3Pts = OutlineStore.OUTLINE_ARC_SEG(3, -4, 3, 4, 6, 0, 5, 3);
			public readonly static TStaticOutlinePoint[] capacitorSeg4Pts = OutlineStore.OUTLINE_LINE_SEG(1, 0, 10, 0, 3);
			/// <summary>
			/// This diagonal from (-7, -7) to (6, 6) and the arrowhead in capacitorSeg6Pts appear
			/// only in capacitor_1_Seg. The arrowhead's first point is the diagonal's start, (-7,
			/// -7).
			/// </summary>
			public readonly static TStaticOutlinePoint[] capacitorSeg5Pts = OutlineStore.OUTLINE_LINE_SEG(-7, -7, 6, 6, 3);
			public readonly static TStaticOutlinePoint[] capacitorSeg6Pts = OutlineStore.OUTLINE_POLY3_SEG(-7, -7, -5, -4, -4, -5, 3);

			// structure to hold full figure outline
			public readonly static TStaticOutlineSegment[] capacitor_0_Seg = {
				new TStaticOutlineSegment(TOutlineType.outlineLineSegment, capacitorSeg1Pts),
				new TStaticOutlineSegment(TOutlineType.outlineLineSegment, capacitorSeg2Pts),
				new TStaticOutlineSegment(TOutlineType.outlineArcSegment, capacitorSeg3Pts),
				new TStaticOutlineSegment(TOutlineType.outlineLineSegment, capacitorSeg4Pts),
			};

			/// <summary>
			/// This is the same as capacitor_0_Seg with the diagonal arrow added, so the two
			/// variants share every other point array.
			/// </summary>
			public readonly static TStaticOutlineSegment[] capacitor_1_Seg = {
				new TStaticOutlineSegment(TOutlineType.outlineLineSegment, capacitorSeg1Pts),
				new TStaticOutlineSegment(TOutlineType.outlineLineSegment, capacitorSeg2Pts),
				new TStaticOutlineSegment(TOutlineType.outlineArcSegment, capacitorSeg3Pts),
				new TStaticOutlineSegment(TOutlineType.outlineLineSegment, capacitorSeg4Pts),
				new TStaticOutlineSegment(TOutlineType.outlineLineSegment, capacitorSeg5Pts),
				new TStaticOutlineSegment(TOutlineType.outlineFilledPolygon, capacitorSeg6Pts),
			};

			/// <summary>
			/// The lead ends at x = ±10 match nodes at ±30, because 10 × 3 = 30 with the last
			/// argument 3 used above. Both capacitor variants use these nodes.
			/// </summary>
			public readonly static TStaticOutlinePoint[] capacitorNodes = {
				new TStaticOutlinePoint(-30, 0),
				new TStaticOutlinePoint(30, 0),
			};

			// normalize outlines -- needs to be in order corresponding to type defs in enum
			public readonly static TDeviceOutline normalizedCapacitorOutline0 = new TDeviceOutline(capacitor_0_Seg, capacitorNodes, geom.nilPoint);
			/// <summary>
			/// The order of these outlines gives the indices in staticOutlineInfo below.
			/// </summary>
			public readonly static TDeviceOutline normalizedCapacitorOutline1 = new TDeviceOutline(capacitor_1_Seg, capacitorNodes, geom.nilPoint);
			public readonly static TStaticOutlinePoint capacitorCreateOffset = new TStaticOutlinePoint(0, 0);

			public readonly static TNormalizedOutlineStruct[] staticOutlineInfo = {
				new TNormalizedOutlineStruct(normalizedCapacitorOutline0, capacitorCreateOffset),
				new TNormalizedOutlineStruct(normalizedCapacitorOutline1, capacitorCreateOffset),
			};
		}

#if OUTLINE_REPEAT // repeats the Inductor of OutlineStore.InductorGround.cs without its initializers; that one is built
		public partial class Inductor {
			// constants used uniquely in the inductor class
			const int NUM_ARC_STEPS = 3;

			// inductor line definitions
			public readonly static TStaticOutlinePoint[] inductorSeg1Pts;
			/// <summary>
			/// These static readonly fields have no initializers. C# lets them be assigned only in
			/// a static constructor of Inductor, and they stay null until that runs.
			/// </summary>
			public readonly static TStaticOutlinePoint[] inductorSeg2Pts;
			public readonly static TStaticOutlinePoint[] inductorSeg3Pts;
			public readonly static TStaticOutlinePoint[] inductorSeg4Pts;
			public readonly static TStaticOutlinePoint[] inductorSeg5Pts;
			public readonly static TStaticOutlinePoint[] inductorSeg6Pts;
			public readonly static TStaticOutlinePoint[] inductorSeg7Pts;
			public readonly static TStaticOutlinePoint[] inductorSeg8Pts;
			public readonly static TStaticOutlinePoint[] inductorSeg11Pts;
			public readonly static TStaticOutlinePoint[] inductorSeg12Pts;

			/// <summary>
			/// The T and TT groups are separate point sets from the plain inductorSeg arrays. Only
			/// the four segment tables decide which sets an outline uses.
			/// </summary>
			public readonly static TStaticOutlinePoint[] inductorSegT1Pts;
			public readonly static TStaticOutlinePoint[] inductorSegT2Pts;
			public readonly static TStaticOutlinePoint[] inductorSegT3Pts;
			public readonly static TStaticOutlinePoint[] inductorSegT4Pts;
			public readonly static TStaticOutlinePoint[] inductorSegT5Pts;
			public readonly static TStaticOutlinePoint[] inductorSegT6Pts;
			public readonly static TStaticOutlinePoint[] inductorSegT7Pts;
			public readonly static TStaticOutlinePoint[] inductorSegT8Pts;
			public readonly static TStaticOutlinePoint[] inductorSegT9Pts;
			public readonly static TStaticOutlinePoint[] inductorSegT10Pts;
			public readonly static TStaticOutlinePoint[] inductorSegT11Pts;
			public readonly static TStaticOutlinePoint[] inductorSegT12Pts;
			public readonly static TStaticOutlinePoint[] inductorSegT13Pts;
			public readonly static TStaticOutlinePoint[] inductorSegT14Pts;
			public readonly static TStaticOutlinePoint[] inductorSegT15Pts;
			public readonly static TStaticOutlinePoint[] inductorSegT16Pts;
			public readonly static TStaticOutlinePoint[] inductorSegT17Pts;
			public readonly static TStaticOutlinePoint[] inductorSegT18Pts;
			public readonly static TStaticOutlinePoint[] inductorSegT19Pts;
			public readonly static TStaticOutlinePoint[] inductorSegT20Pts;
			public readonly static TStaticOutlinePoint[] inductorSegT21Pts;

			public readonly static TStaticOutlinePoint[] inductorSegTT1Pts;
			public readonly static TStaticOutlinePoint[] inductorSegTT2Pts;
			public readonly static TStaticOutlinePoint[] inductorSegTT3Pts;
			public readonly static TStaticOutlinePoint[] inductorSegTT4Pts;
			public readonly static TStaticOutlinePoint[] inductorSegTT5Pts;
			public readonly static TStaticOutlinePoint[] inductorSegTT6Pts;
			public readonly static TStaticOutlinePoint[] inductorSegTT7Pts;
			public readonly static TStaticOutlinePoint[] inductorSegTT8Pts;
			public readonly static TStaticOutlinePoint[] inductorSegTT9Pts;
			public readonly static TStaticOutlinePoint[] inductorSegTT10Pts;

			// structure to hold full figure outline
			public readonly static TStaticOutlineSegment[] inductor_0_Seg;
			/// <summary>
			/// There are four segment tables but only three node arrays, numbered 1 to 3, so
			/// inductor_0_Seg has no node array of the same number.
			/// </summary>
			public readonly static TStaticOutlineSegment[] inductor_1_Seg;
			public readonly static TStaticOutlineSegment[] inductor_2_Seg;
			public readonly static TStaticOutlineSegment[] inductor_3_Seg;

			public readonly static TStaticOutlinePoint[] inductorNodes_1;
			public readonly static TStaticOutlinePoint[] inductorNodes_2;
			public readonly static TStaticOutlinePoint[] inductorNodes_3;

			// normalize outlines -- needs to be in order corresponding to type defs in enum
			public readonly static TDeviceOutline normalizedInductorOutline0;
			/// <summary>
			/// As in the other classes, these outlines follow the enum's order.
			/// </summary>
			public readonly static TDeviceOutline normalizedInductorOutline1;
			public readonly static TDeviceOutline normalizedInductorOutline2;
			public readonly static TDeviceOutline normalizedInductorOutline3;
			public readonly static TStaticOutlinePoint inductorCreateOffset;

			/// <summary>
			/// The indices of this table must match the enum order of
			/// normalizedInductorOutline0..3.
			/// </summary>
			public readonly static TNormalizedOutlineStruct[] staticOutlineInfo;
		}
#endif
	}
}
