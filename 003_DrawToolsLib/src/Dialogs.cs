namespace DrawToolsLib
{
    public class Dialogs
    {
        public enum TDialogEnum
        {
            EditLine,
            EditText,
            EditDevice,
            EditSource,
            EditTransformer,
            EditTransistor,
            EditLamp,
            EditMeter,
            EditAnalyzer,
            EditValueSlider,
            EditGoalSeeker,
            EditLogicGate,
            EditFlipFlop,
            EditDigitalClock,
            EditIC,
            EditCustomSymbol,
            AboutCircuitShop,
            NumberOfDialogs
        }

        /// <summary>
        /// A dialog takes the object being edited and may replace newObj through the ref parameter.
        /// </summary>
        public delegate void DialogDelegateProcedure(TBasicObject oldObj, ref TBasicObject newObj);

        /// <summary>
        /// One slot per dialog, indexed by TDialogEnum, with NumberOfDialogs slots. Slots stay null
        /// until registered.
        /// </summary>
        public static DialogDelegateProcedure[] DialogDelegateArray = new DialogDelegateProcedure[(int)TDialogEnum.NumberOfDialogs];
    }
}
