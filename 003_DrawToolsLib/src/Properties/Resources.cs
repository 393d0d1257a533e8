namespace DrawToolsLib.Properties {
    /// <summary>
    /// Provides an interface for accessing application resources.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        /// <summary>
        /// Retrieve the Class constructor.
        /// </summary>
        internal Resources() {
        }
        /// <summary>
        /// Returns the cached ResourceManager the Class instance. 
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DrawToolsLib.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        /// <summary>
        /// Gets or sets the CultureInfo for the Class instance. 
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap Analyzer {
            get {
                object obj = ResourceManager.GetObject("Analyzer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static byte[] analyzerCursor {
            get {
                object obj = ResourceManager.GetObject("analyzerCursor", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] audioSpeaker {
            get {
                object obj = ResourceManager.GetObject("audioSpeaker", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] capacitor {
            get {
                object obj = ResourceManager.GetObject("capacitor", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] capacitorVariable {
            get {
                object obj = ResourceManager.GetObject("capacitorVariable", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] connector {
            get {
                object obj = ResourceManager.GetObject("connector", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static System.Drawing.Bitmap cs_icon {
            get {
                object obj = ResourceManager.GetObject("cs_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static byte[] CurvedLine {
            get {
                object obj = ResourceManager.GetObject("CurvedLine", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] digitalDisplay7Seg {
            get {
                object obj = ResourceManager.GetObject("digitalDisplay7Seg", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] digitalDisplayLamp {
            get {
                object obj = ResourceManager.GetObject("digitalDisplayLamp", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] digitalFlipFlop {
            get {
                object obj = ResourceManager.GetObject("digitalFlipFlop", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] digitalSource0 {
            get {
                object obj = ResourceManager.GetObject("digitalSource0", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] digitalSource1 {
            get {
                object obj = ResourceManager.GetObject("digitalSource1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] digitalSourceClock {
            get {
                object obj = ResourceManager.GetObject("digitalSourceClock", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] digitalSourceSwitch {
            get {
                object obj = ResourceManager.GetObject("digitalSourceSwitch", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] diode {
            get {
                object obj = ResourceManager.GetObject("diode", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] diodeLed {
            get {
                object obj = ResourceManager.GetObject("diodeLed", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] diodeScr {
            get {
                object obj = ResourceManager.GetObject("diodeScr", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] diodeTunnel {
            get {
                object obj = ResourceManager.GetObject("diodeTunnel", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] diodeZener {
            get {
                object obj = ResourceManager.GetObject("diodeZener", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] Ellipse {
            get {
                object obj = ResourceManager.GetObject("Ellipse", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] gateAnd {
            get {
                object obj = ResourceManager.GetObject("gateAnd", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] gateExclusiveNor {
            get {
                object obj = ResourceManager.GetObject("gateExclusiveNor", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] gateExclusiveOr {
            get {
                object obj = ResourceManager.GetObject("gateExclusiveOr", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] gateNand {
            get {
                object obj = ResourceManager.GetObject("gateNand", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] gateNor {
            get {
                object obj = ResourceManager.GetObject("gateNor", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] gateNot {
            get {
                object obj = ResourceManager.GetObject("gateNot", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] gateOr {
            get {
                object obj = ResourceManager.GetObject("gateOr", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static System.Drawing.Bitmap GoalSeeker {
            get {
                object obj = ResourceManager.GetObject("GoalSeeker", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static byte[] goalSeekerCursor {
            get {
                object obj = ResourceManager.GetObject("goalSeekerCursor", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] groundAntenna {
            get {
                object obj = ResourceManager.GetObject("groundAntenna", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] groundChassis {
            get {
                object obj = ResourceManager.GetObject("groundChassis", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] groundEarth {
            get {
                object obj = ResourceManager.GetObject("groundEarth", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] IC {
            get {
                object obj = ResourceManager.GetObject("IC", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] inductor {
            get {
                object obj = ResourceManager.GetObject("inductor", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] inductorTransformer {
            get {
                object obj = ResourceManager.GetObject("inductorTransformer", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] inductorTransformerTapped {
            get {
                object obj = ResourceManager.GetObject("inductorTransformerTapped", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] inductorVariable {
            get {
                object obj = ResourceManager.GetObject("inductorVariable", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] Line {
            get {
                object obj = ResourceManager.GetObject("Line", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static System.Drawing.Bitmap Meter {
            get {
                object obj = ResourceManager.GetObject("Meter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static byte[] meterCursor {
            get {
                object obj = ResourceManager.GetObject("meterCursor", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] miscAmp {
            get {
                object obj = ResourceManager.GetObject("miscAmp", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] miscMeter {
            get {
                object obj = ResourceManager.GetObject("miscMeter", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] overButtonCursor {
            get {
                object obj = ResourceManager.GetObject("overButtonCursor", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] OverHandleCursor {
            get {
                object obj = ResourceManager.GetObject("OverHandleCursor", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] OverLineCursor {
            get {
                object obj = ResourceManager.GetObject("OverLineCursor", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] OverNodeCursor {
            get {
                object obj = ResourceManager.GetObject("OverNodeCursor", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] OverObjectCursor {
            get {
                object obj = ResourceManager.GetObject("OverObjectCursor", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] Pencil {
            get {
                object obj = ResourceManager.GetObject("Pencil", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] PolyHandleCursor {
            get {
                object obj = ResourceManager.GetObject("PolyHandleCursor", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] Rectangle {
            get {
                object obj = ResourceManager.GetObject("Rectangle", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] resistorCursor {
            get {
                object obj = ResourceManager.GetObject("resistorCursor", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] resistorPotentiometer {
            get {
                object obj = ResourceManager.GetObject("resistorPotentiometer", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] resistorVariable {
            get {
                object obj = ResourceManager.GetObject("resistorVariable", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static System.Drawing.Bitmap SliderThumb {
            get {
                object obj = ResourceManager.GetObject("SliderThumb", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static byte[] sourceBattery {
            get {
                object obj = ResourceManager.GetObject("sourceBattery", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] sourceCCCS {
            get {
                object obj = ResourceManager.GetObject("sourceCCCS", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] sourceCCVS {
            get {
                object obj = ResourceManager.GetObject("sourceCCVS", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] sourceCurrent {
            get {
                object obj = ResourceManager.GetObject("sourceCurrent", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] sourceVCCS {
            get {
                object obj = ResourceManager.GetObject("sourceVCCS", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] sourceVCVS {
            get {
                object obj = ResourceManager.GetObject("sourceVCVS", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] sourceVoltage {
            get {
                object obj = ResourceManager.GetObject("sourceVoltage", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] switchSPST {
            get {
                object obj = ResourceManager.GetObject("switchSPST", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] terminal {
            get {
                object obj = ResourceManager.GetObject("terminal", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] terminal2ProngFemalePlug {
            get {
                object obj = ResourceManager.GetObject("terminal2ProngFemalePlug", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] terminal2ProngMalePlug {
            get {
                object obj = ResourceManager.GetObject("terminal2ProngMalePlug", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] terminal3ProngFemalePlug {
            get {
                object obj = ResourceManager.GetObject("terminal3ProngFemalePlug", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] terminal3ProngMalePlug {
            get {
                object obj = ResourceManager.GetObject("terminal3ProngMalePlug", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] terminalPlugIn {
            get {
                object obj = ResourceManager.GetObject("terminalPlugIn", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] terminalReceptacal {
            get {
                object obj = ResourceManager.GetObject("terminalReceptacal", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] Text {
            get {
                object obj = ResourceManager.GetObject("Text", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] transistorPNP1 {
            get {
                object obj = ResourceManager.GetObject("transistorPNP1", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static System.Drawing.Bitmap ValueSlider {
            get {
                object obj = ResourceManager.GetObject("ValueSlider", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static byte[] valueSliderCursor {
            get {
                object obj = ResourceManager.GetObject("valueSliderCursor", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] wire {
            get {
                object obj = ResourceManager.GetObject("wire", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static byte[] wireOverNode {
            get {
                object obj = ResourceManager.GetObject("wireOverNode", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
