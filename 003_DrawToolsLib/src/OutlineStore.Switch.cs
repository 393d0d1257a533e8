using System.Windows;

using Utilities;

namespace DrawToolsLib {
    public partial class OutlineStore {
        public partial class Switch {
            /// <summary>
            /// Symbol circles are 32 across, so each has a radius of 16. A circle centred at x = 48
            /// spans 32 to 64, which is where the outer leads start.
            /// </summary>
            const double DIAMETER = 32;
            const double RADIUS = DIAMETER / 2;
            // The scales that put the lead ends on the node tables below (-96 * 1/3 = -32).
            const double normalPenThickness = 1.0 / 3;
            const double thinPenThickness = 2.0 / 3;

            // ********************
            // Define line segments
            // ********************
            static readonly TStaticOutlinePoint[] LEFT_INTER_GAP_LEFT_LEVER =
                OUTLINE_LINE_SEG(-96, 0, -64, 0, normalPenThickness);
            /// <summary>
            /// This lead runs from 64 to 96, starting exactly on the right edge of
            /// RIGHT_PARK_TOGGLE (48 + 16 = 64). The left lead mirrors it and ends on the left
            /// circle's edge at -64.
            /// </summary>
            static readonly TStaticOutlinePoint[] RIGHT_INTER_GAP_LEFT_LEVER =
                OUTLINE_LINE_SEG(64, 0, 96, 0, normalPenThickness);

            static readonly TStaticOutlinePoint[] LEFT_PARK_TOGGLE =
                OUTLINE_CIRCLE_SEG(-48, 0, RADIUS, normalPenThickness);
            static readonly TStaticOutlinePoint[] RIGHT_PARK_TOGGLE =
                OUTLINE_CIRCLE_SEG(48, 0, RADIUS, normalPenThickness);

            /// <summary>
            /// The numbers 1, 2 and 0 passed to OUTLINE_VISIBILITY are what tell these three
            /// markers apart. The names only label them.
            /// </summary>
            static readonly TStaticOutlinePoint[] SOURCE_TOWARDS_CATHODE =
                OUTLINE_VISIBILITY(1, true);

            static readonly TStaticOutlinePoint[] DESTINATION_AWAY_FROM_CATHODE =
                OUTLINE_VISIBILITY(2, true);

            static readonly TStaticOutlinePoint[] NO_ORIENTATION_GIVEN =
                OUTLINE_VISIBILITY(0, true);

            /// <summary>
            /// This starts at x = -34, inside the left circle (which reaches -32), so the line
            /// meets the circle with no visible gap.
            /// </summary>
            static readonly TStaticOutlinePoint[] RIGHT_CHAFER =
                OUTLINE_LINE_SEG(-34, -8, 40, -32, normalPenThickness);
            /// <summary>
            /// The ends at ±33 run one unit into the circles, whose inner edges are at ±32, so the
            /// bar overlaps both.
            /// </summary>
            static readonly TStaticOutlinePoint[] LEFT_INTERNAL_LINK_LEVER =
                OUTLINE_LINE_SEG(-33, 0, 33, 0, normalPenThickness);
            /// <summary>
            /// The up and down circles sit 32 above and below the axis. The right leads and the
            /// open levers line up on these same y values.
            /// </summary>
            static readonly TStaticOutlinePoint[] RIGHT_INTERNAL_LINK_CIRCLE_UP =
                OUTLINE_CIRCLE_SEG(48, -32, RADIUS, normalPenThickness);
            static readonly TStaticOutlinePoint[] RIGHT_INTERNAL_LINK_CIRCLE_DOWN =
                OUTLINE_CIRCLE_SEG(48, 32, RADIUS, normalPenThickness);

            static readonly TStaticOutlinePoint[] RIGHT_OUTER_GAP_UP_SEGMENT =
                OUTLINE_LINE_SEG(64, -32, 96, -32, normalPenThickness);
            static readonly TStaticOutlinePoint[] RIGHT_OUTER_GAP_DOWN_SEGMENT =
                OUTLINE_LINE_SEG(64, 32, 96, 32, normalPenThickness);

            static readonly TStaticOutlinePoint[] LEFT_CHAFER_A =
                OUTLINE_LINE_SEG(-34, -8, 36, -28, normalPenThickness);
            static readonly TStaticOutlinePoint[] LEFT_CHAFER_B =
                OUTLINE_LINE_SEG(-34, 8, 36, 28, normalPenThickness);

            static readonly TStaticOutlinePoint[] BOTTOM_LEFT_PARK_TOGGLE =
                OUTLINE_CIRCLE_SEG(-48, -32, RADIUS, normalPenThickness);
            static readonly TStaticOutlinePoint[] TOP_LEFT_PARK_TOGGLE =
                OUTLINE_CIRCLE_SEG(-48, 32, RADIUS, normalPenThickness);

            static readonly TStaticOutlinePoint[] UPPER_LEFT_LEAD =
                OUTLINE_LINE_SEG(-96, -32, -64, -32, normalPenThickness);
            static readonly TStaticOutlinePoint[] LOWER_LEFT_LEAD =
                OUTLINE_LINE_SEG(-96, 32, -64, 32, normalPenThickness);

            static readonly TStaticOutlinePoint[] UPPER_OPEN_LEVER =
                OUTLINE_LINE_SEG(-36, -34, 32, -60, normalPenThickness);
            static readonly TStaticOutlinePoint[] LOWER_OPEN_LEVER =
                OUTLINE_LINE_SEG(-36, 28, 32, 4, normalPenThickness);

            static readonly TStaticOutlinePoint[] LEFT_INTERNAL_PARK_LEVER =
                OUTLINE_LINE_SEG(-32, -32, 32, -32, normalPenThickness);
            static readonly TStaticOutlinePoint[] RIGHT_INTERNAL_PARK_LEVER =
                OUTLINE_LINE_SEG(-32, 32, 32, 32, normalPenThickness);

            /// <summary>
            /// The dashes are 8 long with 8-unit gaps, stacked at x = 16 from y = -56 down to 32.
            /// The groups choose which of them are drawn.
            /// </summary>
            static readonly TStaticOutlinePoint[] LINK_DASH_1 =
                OUTLINE_LINE_SEG(16, -56, 16, -48, normalPenThickness);
            static readonly TStaticOutlinePoint[] LINK_DASH_2 =
                OUTLINE_LINE_SEG(16, -40, 16, -32, normalPenThickness);
            static readonly TStaticOutlinePoint[] LINK_DASH_3 =
                OUTLINE_LINE_SEG(16, -24, 16, -16, normalPenThickness);
            static readonly TStaticOutlinePoint[] LINK_DASH_4 =
                OUTLINE_LINE_SEG(16, -8, 16, 0, normalPenThickness);
            static readonly TStaticOutlinePoint[] LINK_DASH_5 =
                OUTLINE_LINE_SEG(16, 8, 16, 16, normalPenThickness);
            static readonly TStaticOutlinePoint[] LINK_DASH_6 =
                OUTLINE_LINE_SEG(16, 24, 16, 32, normalPenThickness);

            static readonly TStaticOutlinePoint[] BOTTOM_LEFT_STARTING_TOGGLE =
                OUTLINE_CIRCLE_SEG(-48, -48, RADIUS, normalPenThickness);
            static readonly TStaticOutlinePoint[] TOP_LEFT_INTERMEDIATE_TOGGLE =
                OUTLINE_CIRCLE_SEG(-48, 48, RADIUS, normalPenThickness);

            static readonly TStaticOutlinePoint[] TOP_TOGGLE_LEVER =
                OUTLINE_LINE_SEG(-96, -48, -64, -48, normalPenThickness);
            static readonly TStaticOutlinePoint[] LOWER_MIDDLE_TOGGLE_LEVER =
                OUTLINE_LINE_SEG(-96, 48, -64, 48, normalPenThickness);

            static readonly TStaticOutlinePoint[] TOP_CIRCLE =
                OUTLINE_CIRCLE_SEG(48, -72, RADIUS, normalPenThickness);
            static readonly TStaticOutlinePoint[] UPPER_MIDDLE_CIRCLE =
                OUTLINE_CIRCLE_SEG(48, -24, RADIUS, normalPenThickness);
            static readonly TStaticOutlinePoint[] LOWER_MIDDLE_CIRCLE =
                OUTLINE_CIRCLE_SEG(48, 24, RADIUS, normalPenThickness);
            static readonly TStaticOutlinePoint[] BOTTOM_CIRCLE =
                OUTLINE_CIRCLE_SEG(48, 72, RADIUS, normalPenThickness);

            static readonly TStaticOutlinePoint[] TOP_RIDGE =
                OUTLINE_LINE_SEG(64, -72, 96, -72, normalPenThickness);
            static readonly TStaticOutlinePoint[] UPPER_MIDDLE_RIDGE =
                OUTLINE_LINE_SEG(64, -24, 96, -24, normalPenThickness);
            static readonly TStaticOutlinePoint[] LOWER_MIDDLE_RIDGE =
                OUTLINE_LINE_SEG(64, 24, 96, 24, normalPenThickness);
            static readonly TStaticOutlinePoint[] BOTTOM_RIDGE =
                OUTLINE_LINE_SEG(64, 72, 96, 72, normalPenThickness);

            static readonly TStaticOutlinePoint[] UPPER_POLE_LEVER_UP =
                OUTLINE_LINE_SEG(-34, -52, 34, -68, normalPenThickness);
            static readonly TStaticOutlinePoint[] UPPER_POLE_LEVER_DOWN =
                OUTLINE_LINE_SEG(-34, -44, 34, -28, normalPenThickness);
            static readonly TStaticOutlinePoint[] LOWER_POLE_LEVER_UP =
                OUTLINE_LINE_SEG(-34, 44, 34, 28, normalPenThickness);
            static readonly TStaticOutlinePoint[] LOWER_POLE_LEVER_DOWN =
                OUTLINE_LINE_SEG(-34, 52, 34, 68, normalPenThickness);

            /// <summary>
            /// Like LINK_DASH, but shifted up by 8 so the dashes run from -64 to 56, spanning the
            /// taller double-pole layout.
            /// </summary>
            static readonly TStaticOutlinePoint[] DOUBLE_LINK_DASH_1 =
                OUTLINE_LINE_SEG(16, -64, 16, -56, normalPenThickness);
            static readonly TStaticOutlinePoint[] DOUBLE_LINK_DASH_2 =
                OUTLINE_LINE_SEG(16, -48, 16, -40, normalPenThickness);
            static readonly TStaticOutlinePoint[] DOUBLE_LINK_DASH_3 =
                OUTLINE_LINE_SEG(16, -32, 16, -24, normalPenThickness);
            static readonly TStaticOutlinePoint[] DOUBLE_LINK_DASH_4 =
                OUTLINE_LINE_SEG(16, -16, 16, -8, normalPenThickness);
            static readonly TStaticOutlinePoint[] DOUBLE_LINK_DASH_5 =
                OUTLINE_LINE_SEG(16, 0, 16, 8, normalPenThickness);
            static readonly TStaticOutlinePoint[] DOUBLE_LINK_DASH_6 =
                OUTLINE_LINE_SEG(16, 16, 16, 24, normalPenThickness);
            static readonly TStaticOutlinePoint[] DOUBLE_LINK_DASH_7 =
                OUTLINE_LINE_SEG(16, 32, 16, 40, normalPenThickness);
            static readonly TStaticOutlinePoint[] DOUBLE_LINK_DASH_8 =
                OUTLINE_LINE_SEG(16, 48, 16, 56, normalPenThickness);

            /// <summary>
            /// The y value -21.333… is -64/3, and -8 is the bar height when open. The stem is drawn
            /// down and back up so the path stays one open polyline.
            /// </summary>
            static readonly TStaticOutlinePoint[] PUSH_BAR_OPEN = {
                new TStaticOutlinePoint(-16, -8),
                new TStaticOutlinePoint(0, -8),
                new TStaticOutlinePoint(0, -21.333333333333332),
                new TStaticOutlinePoint(0, -8),
                new TStaticOutlinePoint(16, -8)
                };
            /// <summary>
            /// This is the same path as PUSH_BAR_OPEN except the bar drops to 16/3 (5.333…) while
            /// the stem top stays at -64/3. Only the bar moves between the two states.
            /// </summary>
            static readonly TStaticOutlinePoint[] PUSH_BAR_CLOSED = {
                new TStaticOutlinePoint(-16, 5.333333333333333),
                new TStaticOutlinePoint(0, 5.333333333333333),
                new TStaticOutlinePoint(0, -21.333333333333332),
                new TStaticOutlinePoint(0, 5.333333333333333),
                new TStaticOutlinePoint(16, 5.333333333333333)
                };

            /// <summary>
            /// The values are thirds of 16 (5.333… = 16/3, 10.666… = 32/3). RIGHT_HOOK_ARC is the
            /// point mirror of this array, except for its shared last point at 7.666….
            /// </summary>
            static readonly TStaticOutlinePoint[] LEFT_HOOK_ARC = {
                new TStaticOutlinePoint(-5.333333333333333, -5.333333333333333),
                new TStaticOutlinePoint(-16, -5.333333333333333),
                new TStaticOutlinePoint(-10.666666666666666, 0),
                new TStaticOutlinePoint(7.666666666666666, 0)
                };
            static readonly TStaticOutlinePoint[] RIGHT_HOOK_ARC = {
                new TStaticOutlinePoint(5.333333333333333, 5.333333333333333),
                new TStaticOutlinePoint(16, 5.333333333333333),
                new TStaticOutlinePoint(10.666666666666666, 0),
                new TStaticOutlinePoint(7.666666666666666, 0)
                };
            /// <summary>
            /// This joins the first point of LEFT_HOOK_ARC to the first point of RIGHT_HOOK_ARC, so
            /// the crossing line meets both hooks.
            /// </summary>
            static readonly TStaticOutlinePoint[] HOOK_CROSSING_LINE = {
                new TStaticOutlinePoint(-5.333333333333333, -5.333333333333333),
                new TStaticOutlinePoint(5.333333333333333, 5.333333333333333)
                };

            /// <summary>
            /// The first and last points are equal, which closes the rectangle. It is 48 wide, from
            /// -48 to 0, and 32/3 tall, centred on the axis.
            /// </summary>
            static readonly TStaticOutlinePoint[] COIL_BOX = {
                new TStaticOutlinePoint(-48, -5.333333333333333),
                new TStaticOutlinePoint(-48, 5.333333333333333),
                new TStaticOutlinePoint(0, 5.333333333333333),
                new TStaticOutlinePoint(0, -5.333333333333333),
                new TStaticOutlinePoint(-48, -5.333333333333333)
                };

            static readonly TStaticOutlinePoint[] WAVE_START_LINE =
                OUTLINE_LINE_SEG(-56, -24, -56, -8, thinPenThickness);
            static readonly TStaticOutlinePoint[] WAVE_MIDDLE_LINE =
                OUTLINE_LINE_SEG(-40, 8, -32, -8, thinPenThickness);
            static readonly TStaticOutlinePoint[] WAVE_END_LINE =
                OUTLINE_LINE_SEG(-16, 8, -16, 24, thinPenThickness);
            /// <summary>
            /// The endpoints lie 8 either side of the centre (-48, 8), matching the radius of 8.
            /// That keeps the arc tangent to WAVE_START_LINE and WAVE_MIDDLE_LINE.
            /// </summary>
            static readonly TStaticOutlinePoint[] WAVE_LOWER_ARC =
                OUTLINE_ARC_SEG(-56, 8, -40, 8, -48, 8, 8, thinPenThickness);
            static readonly TStaticOutlinePoint[] WAVE_UPPER_ARC =
                OUTLINE_ARC_SEG(-16, -7.95, -32, -8, -24, -7.95, 8, thinPenThickness);
            static readonly TStaticOutlinePoint[] DIVIDER_LINE =
                OUTLINE_LINE_SEG(16, -32, 16, 40, thinPenThickness);
            /// <summary>
            /// This is a three-point shaft ending at (8, -24), which is also the first vertex of
            /// RIGHT_ARROW_HEAD. Move both together.
            /// </summary>
            static readonly TStaticOutlinePoint[] RIGHT_ARROW_SHAFT =
                OUTLINE_LINE3_SEG(-8, -40, -8, -24, 8, -24, thinPenThickness);
            static readonly TStaticOutlinePoint[] RIGHT_ARROW_HEAD =
                OUTLINE_POLY3_SEG(8, -24, 0, -32, 0, -16, thinPenThickness);
            /// <summary>
            /// This mirrors RIGHT_ARROW_SHAFT about x = 12. It ends at (16, -24), the tip of
            /// LEFT_ARROW_HEAD.
            /// </summary>
            static readonly TStaticOutlinePoint[] LEFT_ARROW_SHAFT =
                OUTLINE_LINE3_SEG(32, -40, 32, -24, 16, -24, thinPenThickness);
            static readonly TStaticOutlinePoint[] LEFT_ARROW_HEAD =
                OUTLINE_POLY3_SEG(16, -24, 24, -16, 24, -32, thinPenThickness);

            // *************************
            // Combine into line groups
            // *************************

            static readonly TStaticOutlineSegment[] PARK_TOGGLE = {
                LINE_SEGMENT(LEFT_INTER_GAP_LEFT_LEVER),
                LINE_SEGMENT(RIGHT_INTER_GAP_LEFT_LEVER),
                ARC_SEGMENT(LEFT_PARK_TOGGLE),
                ARC_SEGMENT(RIGHT_PARK_TOGGLE),
                VISIBITITY_SEGMENT(SOURCE_TOWARDS_CATHODE),
                LINE_SEGMENT(RIGHT_CHAFER),
                VISIBITITY_SEGMENT(NO_ORIENTATION_GIVEN),
                VISIBITITY_SEGMENT(DESTINATION_AWAY_FROM_CATHODE),
                LINE_SEGMENT(LEFT_INTERNAL_LINK_LEVER),
                VISIBITITY_SEGMENT(NO_ORIENTATION_GIVEN)
                };

            /// <summary>
            /// This is a single lead on the left and two on the right. The chafers run from the
            /// left circle towards the up and down right circles.
            /// </summary>
            static readonly TStaticOutlineSegment[] RIVET_TOGGLE = {
                LINE_SEGMENT(LEFT_INTER_GAP_LEFT_LEVER),
                ARC_SEGMENT(LEFT_PARK_TOGGLE),
                ARC_SEGMENT(RIGHT_INTERNAL_LINK_CIRCLE_UP),
                ARC_SEGMENT(RIGHT_INTERNAL_LINK_CIRCLE_DOWN),
                LINE_SEGMENT(RIGHT_OUTER_GAP_UP_SEGMENT),
                LINE_SEGMENT(RIGHT_OUTER_GAP_DOWN_SEGMENT),
                VISIBITITY_SEGMENT(SOURCE_TOWARDS_CATHODE),
                LINE_SEGMENT(LEFT_CHAFER_A),
                VISIBITITY_SEGMENT(NO_ORIENTATION_GIVEN),
                VISIBITITY_SEGMENT(DESTINATION_AWAY_FROM_CATHODE),
                LINE_SEGMENT(LEFT_CHAFER_B),
                VISIBITITY_SEGMENT(NO_ORIENTATION_GIVEN)
                };

            /// <summary>
            /// There are two circles and leads on each side at y = ±32. Each visibility block
            /// carries one lever pair and two of the six link dashes.
            /// </summary>
            static readonly TStaticOutlineSegment[] THROW_TOGGLE = {
                ARC_SEGMENT(BOTTOM_LEFT_PARK_TOGGLE),
                ARC_SEGMENT(TOP_LEFT_PARK_TOGGLE),
                LINE_SEGMENT(UPPER_LEFT_LEAD),
                LINE_SEGMENT(LOWER_LEFT_LEAD),
                ARC_SEGMENT(RIGHT_INTERNAL_LINK_CIRCLE_UP),
                ARC_SEGMENT(RIGHT_INTERNAL_LINK_CIRCLE_DOWN),
                LINE_SEGMENT(RIGHT_OUTER_GAP_UP_SEGMENT),
                LINE_SEGMENT(RIGHT_OUTER_GAP_DOWN_SEGMENT),
                LINE_SEGMENT(LINK_DASH_3),
                LINE_SEGMENT(LINK_DASH_4),
                VISIBITITY_SEGMENT(SOURCE_TOWARDS_CATHODE),
                LINE_SEGMENT(UPPER_OPEN_LEVER),
                LINE_SEGMENT(LOWER_OPEN_LEVER),
                LINE_SEGMENT(LINK_DASH_1),
                LINE_SEGMENT(LINK_DASH_2),
                VISIBITITY_SEGMENT(NO_ORIENTATION_GIVEN),
                VISIBITITY_SEGMENT(DESTINATION_AWAY_FROM_CATHODE),
                LINE_SEGMENT(LEFT_INTERNAL_PARK_LEVER),
                LINE_SEGMENT(RIGHT_INTERNAL_PARK_LEVER),
                LINE_SEGMENT(LINK_DASH_5),
                LINE_SEGMENT(LINK_DASH_6),
                VISIBITITY_SEGMENT(NO_ORIENTATION_GIVEN)
                };

            /// <summary>
            /// There is one pole pair on the left at y = ±48 and four right contacts at ±24 and
            /// ±72. Each lever reaches towards one right contact.
            /// </summary>
            static readonly TStaticOutlineSegment[] DOUBLE_THROW_TOGGLE = {
                ARC_SEGMENT(BOTTOM_LEFT_STARTING_TOGGLE),
                ARC_SEGMENT(TOP_LEFT_INTERMEDIATE_TOGGLE),
                LINE_SEGMENT(TOP_TOGGLE_LEVER),
                LINE_SEGMENT(LOWER_MIDDLE_TOGGLE_LEVER),
                ARC_SEGMENT(TOP_CIRCLE),
                ARC_SEGMENT(UPPER_MIDDLE_CIRCLE),
                ARC_SEGMENT(LOWER_MIDDLE_CIRCLE),
                ARC_SEGMENT(BOTTOM_CIRCLE),
                LINE_SEGMENT(TOP_RIDGE),
                LINE_SEGMENT(UPPER_MIDDLE_RIDGE),
                LINE_SEGMENT(LOWER_MIDDLE_RIDGE),
                LINE_SEGMENT(BOTTOM_RIDGE),
                LINE_SEGMENT(DOUBLE_LINK_DASH_3),
                LINE_SEGMENT(DOUBLE_LINK_DASH_4),
                LINE_SEGMENT(DOUBLE_LINK_DASH_5),
                LINE_SEGMENT(DOUBLE_LINK_DASH_6),
                VISIBITITY_SEGMENT(SOURCE_TOWARDS_CATHODE),
                LINE_SEGMENT(UPPER_POLE_LEVER_UP),
                LINE_SEGMENT(LOWER_POLE_LEVER_UP),
                LINE_SEGMENT(DOUBLE_LINK_DASH_1),
                LINE_SEGMENT(DOUBLE_LINK_DASH_2),
                VISIBITITY_SEGMENT(NO_ORIENTATION_GIVEN),
                VISIBITITY_SEGMENT(DESTINATION_AWAY_FROM_CATHODE),
                LINE_SEGMENT(UPPER_POLE_LEVER_DOWN),
                LINE_SEGMENT(LOWER_POLE_LEVER_DOWN),
                LINE_SEGMENT(DOUBLE_LINK_DASH_7),
                LINE_SEGMENT(DOUBLE_LINK_DASH_8),
                VISIBITITY_SEGMENT(NO_ORIENTATION_GIVEN)
                };

            /// <summary>
            /// These are the same leads and circles as PARK_TOGGLE with the open push bar and no
            /// visibility markers, so every entry draws all the time.
            /// </summary>
            static readonly TStaticOutlineSegment[] TDPT_ON_UP = {
                LINE_SEGMENT(LEFT_INTER_GAP_LEFT_LEVER),
                LINE_SEGMENT(RIGHT_INTER_GAP_LEFT_LEVER),
                ARC_SEGMENT(LEFT_PARK_TOGGLE),
                ARC_SEGMENT(RIGHT_PARK_TOGGLE),
                LINE_SEGMENT(PUSH_BAR_OPEN)
                };

            /// <summary>
            /// This is identical to TDPT_ON_UP apart from PUSH_BAR_CLOSED.
            /// </summary>
            static readonly TStaticOutlineSegment[] SINGLE_POLE_LEVER = {
                LINE_SEGMENT(LEFT_INTER_GAP_LEFT_LEVER),
                LINE_SEGMENT(RIGHT_INTER_GAP_LEFT_LEVER),
                ARC_SEGMENT(LEFT_PARK_TOGGLE),
                ARC_SEGMENT(RIGHT_PARK_TOGGLE),
                LINE_SEGMENT(PUSH_BAR_CLOSED)
                };

            /// <summary>
            /// The hook arrays are passed as arcs while the crossing line joining them is passed as
            /// a line.
            /// </summary>
            static readonly TStaticOutlineSegment[] SINGLE_POLE_NORMALY_OPEN_LEVER = {
                LINE_SEGMENT(LEFT_INTER_GAP_LEFT_LEVER),
                LINE_SEGMENT(RIGHT_INTER_GAP_LEFT_LEVER),
                ARC_SEGMENT(LEFT_PARK_TOGGLE),
                ARC_SEGMENT(RIGHT_PARK_TOGGLE),
                ARC_SEGMENT(LEFT_HOOK_ARC),
                ARC_SEGMENT(RIGHT_HOOK_ARC),
                LINE_SEGMENT(HOOK_CROSSING_LINE) };

            /// <summary>
            /// This and the _DOWN group differ only in the arrow shaft and head. The head is the
            /// one filled polygon in the set.
            /// </summary>
            static readonly TStaticOutlineSegment[] SINGLE_POLE_CHANGEOVER_CONTACT = {
                LINE_SEGMENT(COIL_BOX),
                LINE_SEGMENT(WAVE_START_LINE),
                LINE_SEGMENT(WAVE_MIDDLE_LINE),
                LINE_SEGMENT(WAVE_END_LINE),
                ARC_SEGMENT(WAVE_LOWER_ARC),
                ARC_SEGMENT(WAVE_UPPER_ARC),
                LINE_SEGMENT(DIVIDER_LINE),
                LINE_SEGMENT(RIGHT_ARROW_SHAFT),
                FILLED_POLYGON_SEGMENT(RIGHT_ARROW_HEAD)
                };

            static readonly TStaticOutlineSegment[] SINGLE_POLE_CHANGEOVER_CONTACT_DOWN = {
                LINE_SEGMENT(COIL_BOX),
                LINE_SEGMENT(WAVE_START_LINE),
                LINE_SEGMENT(WAVE_MIDDLE_LINE),
                LINE_SEGMENT(WAVE_END_LINE),
                ARC_SEGMENT(WAVE_LOWER_ARC),
                ARC_SEGMENT(WAVE_UPPER_ARC),
                LINE_SEGMENT(DIVIDER_LINE),
                LINE_SEGMENT(LEFT_ARROW_SHAFT),
                FILLED_POLYGON_SEGMENT(LEFT_ARROW_HEAD)
                };

            /// <summary>
            /// The index into this set is what the normalizedSwitchOutline fields use below.
            /// Inserting or reordering entries shifts every one of them.
            /// </summary>
            static readonly TStaticOutlineSegment[][] SWITCH_LINE_SET = {
                PARK_TOGGLE,
                RIVET_TOGGLE,
                THROW_TOGGLE,
                DOUBLE_THROW_TOGGLE,
                TDPT_ON_UP,
                SINGLE_POLE_LEVER,
                SINGLE_POLE_NORMALY_OPEN_LEVER,
                SINGLE_POLE_CHANGEOVER_CONTACT,
                SINGLE_POLE_CHANGEOVER_CONTACT_DOWN
                };

            // *********************
            // Define outline points
            // *********************
            static readonly TStaticOutlinePoint[] PARK_OUTLINE = {
                new TStaticOutlinePoint(-32,0),
                new TStaticOutlinePoint(32,0)
                };

            /// <summary>
            /// 32.0 / 3 is 10.666…, so the right key points sit a third of a circle diameter above
            /// and below the axis.
            /// </summary>
            static readonly TStaticOutlinePoint[] RIVET_OUTLINE = {
                new TStaticOutlinePoint(-32, 0),
                new TStaticOutlinePoint(32, -32.0 / 3),
                new TStaticOutlinePoint(32, 32.0 / 3)
                };

            static readonly TStaticOutlinePoint[] THROW_OUTLINE = {
                new TStaticOutlinePoint(-32, -32.0 / 3),
                new TStaticOutlinePoint(-32, 32.0 / 3),
                new TStaticOutlinePoint(32, -32.0 / 3),
                new TStaticOutlinePoint(32, 32.0 / 3)
                };

            /// <summary>
            /// The right y values are -24, -8, 8 and 24 (16 + 8 = 24), while the left pair is at
            /// ±16.
            /// </summary>
            static readonly TStaticOutlinePoint[] DOUBLE_THROW_OUTLINE = {
                new TStaticOutlinePoint(-32, -32.0 / 2),
                new TStaticOutlinePoint(-32, 32.0 / 2),
                new TStaticOutlinePoint(32, -32.0 / 2 - 8.0),
                new TStaticOutlinePoint(32, -8.0),
                new TStaticOutlinePoint(32, 8.0),
                new TStaticOutlinePoint(32, 32.0 / 2 + 8.0)
                };

            /// <summary>
            /// The points are (-37.333…, -16), (-10.666…, 16), (10.666…, 26.666…) and (-5.333…,
            /// -26.666…), since 32 - 32/6 = 26.666….
            /// </summary>
            static readonly TStaticOutlinePoint[] TDPT_ON_UP_OUTLINE = {
                new TStaticOutlinePoint(-32 - 32.0/6, -32.0/2),
                new TStaticOutlinePoint(-10.666666666666666, 32.0 / 2),
                new TStaticOutlinePoint(10.666666666666666, 32 - 32.0 / 6),
                new TStaticOutlinePoint(-5.333333333333333, -32 + 32.0 / 6)
                };

            /// <summary>
            /// This matches TDPT_ON_UP_OUTLINE except that the last point moves from x = -5.333… to
            /// 21.333… (64/3).
            /// </summary>
            static readonly TStaticOutlinePoint[] TDPT_ON_DOWN_OUTLINE = {
                new TStaticOutlinePoint(-32 - 32.0/6, -32.0/2),
                new TStaticOutlinePoint(-10.666666666666666, 32.0 / 2),
                new TStaticOutlinePoint(10.666666666666666, 32 - 32.0 / 6),
                new TStaticOutlinePoint(21.333333333333332, -32 + 32.0 / 6)
                };

            /// <summary>
            /// This has six entries while the line set has nine. The pairing between them is set by
            /// the indexes below, not by position.
            /// </summary>
            static readonly TStaticOutlinePoint[][] DEVICE_OUTLINES = {
                PARK_OUTLINE,
                RIVET_OUTLINE,
                THROW_OUTLINE,
                DOUBLE_THROW_OUTLINE,
                TDPT_ON_UP_OUTLINE,
                TDPT_ON_DOWN_OUTLINE
                };

            /// <summary>
            /// Line sets 4, 5 and 6 reuse the key points of set 0. Sets 7 and 8 take outlines 4 and
            /// 5.
            /// </summary>
            public static readonly TDeviceOutline normalizedSwitchOutline0 =
                new TDeviceOutline(SWITCH_LINE_SET[0], DEVICE_OUTLINES[0], geom.nilPoint);
            static readonly TDeviceOutline normalizedSwitchOutline1 =
                new TDeviceOutline(SWITCH_LINE_SET[1], DEVICE_OUTLINES[1], geom.nilPoint);
            static readonly TDeviceOutline normalizedSwitchOutline2 =
                new TDeviceOutline(SWITCH_LINE_SET[2], DEVICE_OUTLINES[2], geom.nilPoint);
            static readonly TDeviceOutline normalizedSwitchOutline3 =
                new TDeviceOutline(SWITCH_LINE_SET[3], DEVICE_OUTLINES[3], geom.nilPoint);
            static readonly TDeviceOutline normalizedSwitchOutline4 =
                new TDeviceOutline(SWITCH_LINE_SET[4], DEVICE_OUTLINES[0], geom.nilPoint);
            static readonly TDeviceOutline normalizedSwitchOutline5 =
                new TDeviceOutline(SWITCH_LINE_SET[5], DEVICE_OUTLINES[0], geom.nilPoint);
            static readonly TDeviceOutline normalizedSwitchOutline6 =
                new TDeviceOutline(SWITCH_LINE_SET[6], DEVICE_OUTLINES[0], geom.nilPoint);
            static readonly TDeviceOutline normalizedSwitchOutline7 =
                new TDeviceOutline(SWITCH_LINE_SET[7], DEVICE_OUTLINES[4], geom.nilPoint);
            static readonly TDeviceOutline normalizedSwitchOutline8 =
                new TDeviceOutline(SWITCH_LINE_SET[8], DEVICE_OUTLINES[5], geom.nilPoint);

            /// <summary>
            /// Both points are (0, 0) but kept as separate fields, so the label of entries 7 and 8
            /// can move without touching the others.
            /// </summary>
            static readonly TStaticOutlinePoint ZERO_TEXT_POINT = new TStaticOutlinePoint(0,0);
            static readonly TStaticOutlinePoint HORIZONTAL_TEXT_POINT = new TStaticOutlinePoint(0, 0);

            /// <summary>
            /// The nine entries follow SWITCH_LINE_SET order, one each for normalizedSwitchOutline0
            /// to normalizedSwitchOutline8.
            /// </summary>
            public static readonly TNormalizedOutlineStruct[] staticOutlineInfo = {
                new TNormalizedOutlineStruct(normalizedSwitchOutline0, ZERO_TEXT_POINT),
                new TNormalizedOutlineStruct(normalizedSwitchOutline1, ZERO_TEXT_POINT),
                new TNormalizedOutlineStruct(normalizedSwitchOutline2, ZERO_TEXT_POINT),
                new TNormalizedOutlineStruct(normalizedSwitchOutline3, ZERO_TEXT_POINT),
                new TNormalizedOutlineStruct(normalizedSwitchOutline4, ZERO_TEXT_POINT),
                new TNormalizedOutlineStruct(normalizedSwitchOutline5, ZERO_TEXT_POINT),
                new TNormalizedOutlineStruct(normalizedSwitchOutline6, ZERO_TEXT_POINT),
                new TNormalizedOutlineStruct(normalizedSwitchOutline7, HORIZONTAL_TEXT_POINT),
                new TNormalizedOutlineStruct(normalizedSwitchOutline8, HORIZONTAL_TEXT_POINT)
            };
        }

#if OUTLINE_REPEAT // an earlier Audio; the one built is the static constructor of OutlineStore.AudioDiode.cs
        public partial class Audio {
            private const int PHONE_LENGTH = 7;
            private const int EndcapWidth = 1;
            private const int EndcapRadius = 5;

            // Line segments from which all audio device outlines are built
            static readonly TStaticOutlinePoint[] MID_LEFT_LINE = {
                new TStaticOutlinePoint(-GRID * 2 + EndcapRadius, 0),
                new TStaticOutlinePoint(-GRID - EndcapRadius, 0)
                };
            /// <summary>
            /// This uses the same two points as MID_LEFT_LINE in reverse order.
            /// </summary>
            static readonly TStaticOutlinePoint[] MID_RIGHT_LINE = {
                new TStaticOutlinePoint(-GRID - EndcapRadius, 0),
                new TStaticOutlinePoint(-GRID * 2 + EndcapRadius, 0)
                };

            /// <summary>
            /// The vertical edges stand at x = ±EndcapRadius (±5). They span one and a half grids
            /// plus the radius each way from the axis.
            /// </summary>
            static readonly TStaticOutlinePoint[] EXT_LEFT_LINE = {
                new TStaticOutlinePoint(-EndcapRadius, -GRID - HALF_GRID - EndcapRadius),
                new TStaticOutlinePoint(-EndcapRadius, GRID + HALF_GRID + EndcapRadius)
                };
            static readonly TStaticOutlinePoint[] EXT_RIGHT_LINE = {
                new TStaticOutlinePoint(EndcapRadius, GRID + HALF_GRID + EndcapRadius),
                new TStaticOutlinePoint(EndcapRadius, -GRID - HALF_GRID - EndcapRadius)
                };

            /// <summary>
            /// This joins the top ends of EXT_LEFT_LINE and EXT_RIGHT_LINE. EXT_L_LINE joins their
            /// bottom ends.
            /// </summary>
            static readonly TStaticOutlinePoint[] EXT_U_LINE = {
                new TStaticOutlinePoint(EndcapRadius, -GRID - HALF_GRID - EndcapRadius),
                new TStaticOutlinePoint(-EndcapRadius, -GRID - HALF_GRID - EndcapRadius)
                };
            static readonly TStaticOutlinePoint[] EXT_L_LINE = {
                new TStaticOutlinePoint(-EndcapRadius, GRID + HALF_GRID + EndcapRadius),
                new TStaticOutlinePoint(EndcapRadius, GRID + HALF_GRID + EndcapRadius)
                };

            static TStaticOutlinePoint[] DEVICE_LEFT_PLATE;

            /// <summary>
            /// The three groups differ only in their outer edges. MICROPHONE_2 leaves out
            /// EXT_LEFT_LINE, and EARPHONE swaps the top edge for the bottom one.
            /// </summary>
            static readonly TStaticOutlineSegment[] MICROPHONE = { LINE_SEGMENT(MID_LEFT_LINE),
                LINE_SEGMENT(MID_RIGHT_LINE), LINE_SEGMENT(EXT_LEFT_LINE), LINE_SEGMENT(EXT_RIGHT_LINE),
                LINE_SEGMENT(EXT_U_LINE) };
            static readonly TStaticOutlineSegment[] MICROPHONE_2 = { LINE_SEGMENT(MID_LEFT_LINE),
                LINE_SEGMENT(MID_RIGHT_LINE), LINE_SEGMENT(EXT_RIGHT_LINE), LINE_SEGMENT(EXT_U_LINE) };

            static readonly TStaticOutlineSegment[] EARPHONE = { LINE_SEGMENT(MID_LEFT_LINE),
                LINE_SEGMENT(MID_RIGHT_LINE), LINE_SEGMENT(EXT_LEFT_LINE), LINE_SEGMENT(EXT_RIGHT_LINE),
                LINE_SEGMENT(EXT_L_LINE) };

            /// <summary>
            /// Entry order here must match AUDIO_OUTLINE_ARRAY, because normalizedAudioOutline0 to
            /// 2 pair the same index from both arrays.
            /// </summary>
            static readonly TStaticOutlineSegment[][] AUDIO_LINE_SET = { MICROPHONE, MICROPHONE_2, EARPHONE };

            /// <summary>
            /// Corner points repeat to trace a path. The last pair reaches 10 units past
            /// EndcapRadius on the right.
            /// </summary>
            static readonly TStaticOutlinePoint[] MICROPHONE_OUTLINE_1 = {
                new TStaticOutlinePoint(-GRID - THREE_HALVES_GRIDS / 2 - EndcapRadius, -GRID - HALF_GRID -EndcapRadius),
                new TStaticOutlinePoint(-GRID - THREE_HALVES_GRIDS / 2 - EndcapRadius, GRID + HALF_GRID + EndcapRadius),
                new TStaticOutlinePoint(EndcapRadius, GRID + HALF_GRID + EndcapRadius),
                new TStaticOutlinePoint(EndcapRadius, -GRID - HALF_GRID - EndcapRadius),
                new TStaticOutlinePoint(-GRID - EndcapRadius, -GRID - HALF_GRID - EndcapRadius),
                new TStaticOutlinePoint(-GRID - EndcapRadius, GRID + HALF_GRID + EndcapRadius),
                new TStaticOutlinePoint(-GRID * 2 + EndcapRadius, GRID + HALF_GRID + EndcapRadius),
                new TStaticOutlinePoint(-GRID * 2 + EndcapRadius, -GRID - HALF_GRID - EndcapRadius),
                new TStaticOutlinePoint(EndcapRadius, -GRID - HALF_GRID - EndcapRadius),
                new TStaticOutlinePoint(EndcapRadius, GRID + HALF_GRID + EndcapRadius),
                new TStaticOutlinePoint(EndcapRadius + 10, GRID + HALF_GRID + EndcapRadius),
                new TStaticOutlinePoint(EndcapRadius + 10, -GRID - HALF_GRID - EndcapRadius)
                };
            /// <summary>
            /// This starts on the centre line, then walks the box edges out to four grids left.
            /// </summary>
            static readonly TStaticOutlinePoint[] MICROPHONE_OUTLINE_2 = {
                new TStaticOutlinePoint(-GRID * 2 + EndcapRadius, 0),
                new TStaticOutlinePoint(-GRID - EndcapRadius, 0),
                new TStaticOutlinePoint(-GRID - EndcapRadius, -GRID - HALF_GRID - EndcapRadius),
                new TStaticOutlinePoint(-GRID - EndcapRadius, GRID + HALF_GRID + EndcapRadius),
                new TStaticOutlinePoint(EndcapRadius, GRID + HALF_GRID + EndcapRadius),
                new TStaticOutlinePoint(EndcapRadius, -GRID - HALF_GRID - EndcapRadius),
                new TStaticOutlinePoint(-GRID * 2 + EndcapRadius, -GRID - HALF_GRID - EndcapRadius),
                new TStaticOutlinePoint(-GRID * 2 + EndcapRadius, GRID + HALF_GRID + EndcapRadius),
                new TStaticOutlinePoint(-GRID * 4 + EndcapRadius, GRID + HALF_GRID + EndcapRadius),
                new TStaticOutlinePoint(-GRID * 4 + EndcapRadius, -GRID - HALF_GRID - EndcapRadius),
                };

            /// <summary>
            /// The final point steps 10 left and 10 up from the previous corner.
            /// </summary>
            static readonly TStaticOutlinePoint[] EARPHONE_OUTLINE_1 = {
                new TStaticOutlinePoint(-GRID * 2 + EndcapRadius, 0),
                new TStaticOutlinePoint(-GRID - EndcapRadius, 0),
                new TStaticOutlinePoint(-GRID - EndcapRadius, -GRID - HALF_GRID -EndcapRadius),
                new TStaticOutlinePoint(-GRID - EndcapRadius, GRID + HALF_GRID + EndcapRadius),
                new TStaticOutlinePoint(EndcapRadius, GRID + HALF_GRID + EndcapRadius),
                new TStaticOutlinePoint(EndcapRadius, -GRID - HALF_GRID - EndcapRadius),
                new TStaticOutlinePoint(-GRID * 2 + EndcapRadius, -GRID - HALF_GRID - EndcapRadius),
                new TStaticOutlinePoint(-GRID * 2 + EndcapRadius, GRID + HALF_GRID + EndcapRadius),
                new TStaticOutlinePoint(-GRID * 2 + EndcapRadius - 10, GRID + HALF_GRID + EndcapRadius - 10),
                };

            static readonly TStaticOutlinePoint[][] AUDIO_OUTLINE_ARRAY = { MICROPHONE_OUTLINE_1, MICROPHONE_OUTLINE_2,
                EARPHONE_OUTLINE_1 };

            public static readonly TDeviceOutline normalizedAudioOutline0 =
                new TDeviceOutline(AUDIO_LINE_SET[0], AUDIO_OUTLINE_ARRAY[0], geom.nilPoint);
            static readonly TDeviceOutline normalizedAudioOutline1 =
                new TDeviceOutline(AUDIO_LINE_SET[1], AUDIO_OUTLINE_ARRAY[1], geom.nilPoint);
            static readonly TDeviceOutline normalizedAudioOutline2 =
                new TDeviceOutline(AUDIO_LINE_SET[2], AUDIO_OUTLINE_ARRAY[2], geom.nilPoint);

            static readonly TStaticOutlinePoint ZERO_TEXT_POINT = new TStaticOutlinePoint(0,0);
            /// <summary>
            /// The label sits half a grid left and five units above one grid up. Only the earphone
            /// entry uses it.
            /// </summary>
            static readonly TStaticOutlinePoint CENTROID_TEXT_POINT = new TStaticOutlinePoint(-GRID / 2, -(GRID + 5));
            static readonly TStaticOutlinePoint SPARE_TEXT_POINT;

            /// <summary>
            /// The three entries follow AUDIO_LINE_SET order.
            /// </summary>
            public static readonly TNormalizedOutlineStruct[] staticOutlineInfo = {
                new TNormalizedOutlineStruct(normalizedAudioOutline0, ZERO_TEXT_POINT),
                new TNormalizedOutlineStruct(normalizedAudioOutline1, ZERO_TEXT_POINT),
                new TNormalizedOutlineStruct(normalizedAudioOutline2, CENTROID_TEXT_POINT)
            };

        }
#endif
    }
}
