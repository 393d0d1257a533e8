/*
 * Tracks whether a clock-driven simulation is stopped, running or paused, and which clock sources
 * it drives. GotoNewState is the entry point. Leaving the stopped state rebuilds the clock list
 * from the root document, and only if at least one clock is found does it reset simulation time to
 * zero and take the new state. The other transitions only change the state. SetSimulationTime
 * moves every collected clock to a given time and records the earliest next clock edge.
 * DeltaTimeInMs turns the gap to that edge into milliseconds.
 */
namespace DrawToolsLib {
    public class TClockControlData {
        /// <summary>
        /// numOfStates works out to 2 - 0 + 1 = 3.
        /// </summary>
        public enum TOperationState { stopped = 0, running = 1, paused = 2, firstState = stopped, lastState = paused, numOfStates = lastState - firstState + 1 };
        public const int timerId = 100;

        private TOperationState operationState;
        /// <summary>
        /// Root document version captured when the clocks were last collected.
        /// </summary>
        private int docVersionNumber;
        private TBasicObjects clocks;
        /// <summary>
        /// Times are in seconds; DeltaTimeInMs scales their difference by 1000.
        /// </summary>
        private double lastTransitionTime;
        private double nextTransitionTime;

        public TClockControlData() {
            this.operationState = TOperationState.stopped;
            this.docVersionNumber = 0;
            this.clocks = new TBasicObjects();
            this.lastTransitionTime = 0.0;
            this.nextTransitionTime = 0.0;
        }  // end TClockControlData

        public TOperationState OperationState { get { return this.operationState; } set { this.operationState = value; } }
        public int DocVersionNumber { get { return docVersionNumber; } set { docVersionNumber = value; } }
        public TBasicObjects Clocks { get { return clocks; } }
        public int NumberOfClocks { get { return clocks.NumberOfObjects; } }
        public double LastTransitionTime { get { return lastTransitionTime; } set { lastTransitionTime = value; } }
        public double NextTransitionTime { get { return nextTransitionTime; } set { nextTransitionTime = value; } }
        public int DeltaTimeInMs { get {
            double deltaTime = NextTransitionTime - LastTransitionTime;
            // Adding 0.5 before truncating rounds a positive gap to the nearest millisecond:
            // 0.0123 s gives 12.8, so 12 ms; 0.0127 s gives 13.2, so 13 ms.
            int deltaInMs = (int)(deltaTime*1000.0 + 0.5);
            return deltaInMs;
        } } // end DeltaTimeInMs
        private void findAllClocks(DrawingCanvas doc) {
            // The search starts at the root document, so clocks are collected from the whole
            // model, not just from the canvas passed in.
            DrawingCanvas rootDoc = doc.RootDocumentRecursive;
            DocVersionNumber = rootDoc.VersionNumber;
            TBasicObjects listToCheck = rootDoc.BasicObjects;

            // The list is emptied first, so repeated starts do not add the same clock twice.
            Clocks.Flush();
            findClocksInList(listToCheck);
            // Both times are cleared here; GotoNewState then calls SetSimulationTime(0.0) when
            // clocks were found.
            LastTransitionTime = 0.0;
            NextTransitionTime = 0.0;
        } // end findAllClocks

        private void findClocksInList(TBasicObjects list) {
            // Digital sources of clock type are collected, and IC objects are searched
            // recursively, so clocks nested inside ICs at any depth are found; every other object
            // type is ignored.
            foreach(TBasicObject obj in list) {
                switch(obj.ObjectType) {
                    case TObjectTypeEnum.digitalSourceObject: {
                        TDigitalSource ds = (TDigitalSource)obj;
                        if(ds.SourceType == TDigitalSource.TDigitalSourceType.clock) Clocks.Add(ds);
                    } break;
                    case TObjectTypeEnum.icObject: {
                        TDigitalIC ic = (TDigitalIC)obj;
                        // ICs whose only circuit object is the base object have nothing to descend
                        // into.
                        if(ic.NumberOfCircuitObjects(TDigitalIC.TCountControl.doNotIncludeBaseObject)>0){
                            TBasicObjects childList = ic.ChildCircuitBasicObjects;
                            findClocksInList(childList);
                        } // end if length of childlist
                    } break;
                    default: break;
                } // end switch
            } // end foreach
        } // end findClocksInList

        public void GotoNewState(DrawingCanvas doc, TOperationState newState) {
            switch(OperationState) {
                case TOperationState.stopped: {
                    switch(newState) {
                        case TOperationState.running: {   // start --> run
                            findAllClocks(doc);  // find all clocks in the active model.
                            // With no clocks the state stays stopped, though the clock list has
                            // still been rebuilt, now empty.
                            if(NumberOfClocks > 0) {
                                SetSimulationTime(0.0);
                                OperationState = newState;
                            } // end if
                            break;
                        } // end start --> run
                        // Stopped to paused does the same setup as a start, so a later pause to
                        // run begins at time zero with clocks already collected.
                        case TOperationState.paused: {
                            findAllClocks(doc);
                            if(NumberOfClocks > 0) {
                                SetSimulationTime(0.0);
                                OperationState = newState;
                            } // end if
                            break;
                        } // end start --> pause
                        case TOperationState.stopped: {
                            break;
                        } // end start --> stop
                        default: break;
                    } // end switch
                    break;
                } // end switch = start

                case TOperationState.running: {
                    switch(newState) {
                        case TOperationState.stopped: {    // run --> stop

                            // Stopping keeps the clock list and times; the next start rebuilds and
                            // resets them.
                            OperationState = newState;
                            break;
                        } // end run --> stop
                        case TOperationState.paused: {     // run --> pause
                            OperationState = newState;
                            break;
                        } // end run --> pause
                        case TOperationState.running: {   // run --> run
                            break;
                        } // end run --> run
                        default: break;
                    } // end switch
                    break;
                } // end switch running

                case TOperationState.paused: {
                    switch(newState) {
                        case TOperationState.running:{  // pause --> run
                            // Resuming keeps the current clock list and simulation time.
                            OperationState = newState;
                            break;
                        } // end pause --> run
                        case TOperationState.stopped: { // pause --> stop

                            OperationState = newState;
                            break;
                        } // end pause --> stop
                        case TOperationState.paused:
                        default: break;
                    } // end switch
                    break;
                } // end case paused

            } // end switch
        } // end GotoNewState()

        /// <summary>
        /// Works in two passes, and the order matters: each clock is first moved to newTime, and
        /// only then are next transition times read. For example, clocks whose next edges are at
        /// 0.5 s and 0.25 s, set at 0.0, give NextTransitionTime 0.25 and DeltaTimeInMs 250.
        /// </summary>
        public void SetSimulationTime(double newTime) {
            //
            // First, set the clocks to the next output time appporopriate for the input time.
            //
            TBasicObjects clockArray = Clocks;
            foreach(TBasicObject r in clockArray) {
                TDigitalSource ds = (TDigitalSource)r;
                ds.SetSimulationTime(newTime);
            } // end foreach

            LastTransitionTime = newTime;
            //
            // Second, find the time for the next clock transition event.
            //
            double nextTime = 1e99;
            foreach(TBasicObject r in clockArray) {
                TDigitalSource ds = (TDigitalSource)r;
                double tn = ds.NextClockTransitionTime;
                if(tn < nextTime) nextTime = tn;
            } // end foreach

            NextTransitionTime = nextTime;
        } // end SetSimulationTime
    } // end TClockControlData
} // end DrawToolsLib
