/*
 * Runs circuit analysis on a drawing canvas by building a TGraph from its objects and then doing
 * one of three things: propagating digital logic levels, iterating a DC solution until diode and
 * lamp states stop changing, or solving the node equation once (or repeatedly under a goal seeker)
 * and sweeping frequency for response plots. AnalyzeCommand is the only public entry; it picks the
 * analysis type and dispatches. Each path builds the graph in the same order: PopulateGraph, then
 * SetCircuitNodesInAdjacencyLists to number the circuit nodes, then SetDisconnectedElements, then
 * CheckForDisconnectedElements, which may stop the run. The graph lives on the canvas as dc.graph
 * and every helper shares it, while digital levels are held in dc.graph.digitalNodeLevel, indexed
 * by circuit node id. Nested digital ICs are handled by recursing into their child objects in
 * every pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Drawing;
using Utilities;

using MessageBox = System.Windows.MessageBox;
using ListBox = System.Windows.Controls.ListBox;
using Point = System.Windows.Point;
using SelectionMode = System.Windows.Controls.SelectionMode;

namespace DrawToolsLib
{
    /// <summary>
    /// Holds only static helpers; all state is passed in or held on the DrawingCanvas, its graph,
    /// or globals (main window, status bar, pending goal seeker object).
    /// </summary>
    public class CircuitAnalysis
    {
        /// <summary>
        /// Caption for the message box shown when the page has no analysis object.
        /// </summary>
        private static readonly string AssemblyTitle = "DrawToolsLib.CircuitAnalysis";
        /// <summary>
        /// Asks the user what to do when the graph reports disconnected elements. It sets ok to
        /// false only when the user cancels and never sets it back to true, so a caller's earlier
        /// failure stands. Yes highlights the disconnected parts and continues, No continues with
        /// nothing highlighted, and no prompt appears when the graph has none. It must run after
        /// SetDisconnectedElements, which sets the flags read here.
        /// </summary>
        private static void CheckForDisconnectedElements(DrawingCanvas dc, ref bool ok)
        {
            MessageBoxResult Result;
            TBasicObjects DisconnectedObjs;
            int i, i0;
            TAdjacencyList pList;
            TBasicObject obj;
            int j;
            TAdjacencyElement Element;
            TBasicObject obj1;
            TBasicObjects ObjList;
            TBasicObject obj2;
            TBasicAnalogObject bo;
            bool test;
            test = !dc.graph.HasDisconnectedElements;
            if (!test)
            {
                // Yes is the default button, so pressing Enter highlights and continues.
                Result = MessageBox.Show(globals.mainWindow, "electronic device.\r\nDo you want to display these and continue with analysis?",
                    "Disconnected element found", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation, MessageBoxResult.Yes);
                test = !(Result == MessageBoxResult.Yes);
                if (!test)
                {
                    // Collects every object highlighted below so that analog devices whose
                    // internal model uses one of them can be found; it is flushed once that search
                    // is done.
                    DisconnectedObjs = new TBasicObjects();
                    for (i = 0; i < dc.graph.NumberOfAdjacencyLists; i++)
                    {
                        i0 = i;
                        // When a list is marked disconnected, both the list's own object and every
                        // element object in it are highlighted.
                        pList = dc.graph.ValueOfAdjacencyList(i0);
                        test = !(pList.IsDisconnected);
                        if (!test)
                        {
                            obj = pList.BasicObject;
                            obj.IsHighlighted = true;
                            obj.HighlightColor = Definitions.defaultHighlightColor;
                            DisconnectedObjs.Add(obj);
                            for (j = 0; j < pList.NumberOfElements; j++)
                            {
                                Element = pList.ValueOfElementAtIndex(j);
                                obj1 = Element.obj;
                                obj1.IsHighlighted = true;
                                obj1.HighlightColor = Definitions.defaultHighlightColor;
                                DisconnectedObjs.Add(obj1);
                            }
                        }
                    }
                    // In a second pass, an analog device is also highlighted when its internal
                    // model contains any of the collected disconnected objects.
                    ObjList = dc.BasicObjects;
                    foreach (TBasicObject obj_Loopvar1 in ObjList)
                    {
                        obj2 = obj_Loopvar1;
                        bo = obj2 as TBasicAnalogObject;
                        test = (bo == null);
                        if (!test)
                        {
                            test = !bo.InternalModelContainsObject(DisconnectedObjs);
                            if (!test)
                            {
                                bo.IsHighlighted = true;
                                bo.HighlightColor = Definitions.defaultHighlightColor;
                            }
                        }
                    }
                    DisconnectedObjs.Flush();
                }
                else
                {
                    // No leaves ok untouched, so analysis goes on; only Cancel stops it.
                    test = !(Result == MessageBoxResult.Cancel);
                    if (!test)
                    {
                        ok = false;
                    }
                }
            }
        }
        /// <summary>
        /// Adds each object to theGraph and descends into digital ICs that hold child circuit
        /// objects. Such an IC is not added itself. Its children are added by a recursive call, to
        /// any depth. Then, for every pin that has a terminal, an arc carrying the pin's wire joins
        /// the IC's node for that pin to the terminal's node. Nodes is zero-based and pins start at
        /// 1, so pin 3 uses Nodes[2]. An IC with no child objects is not added at all. The method
        /// returns 1.
        /// </summary>
        private static int PopulateGraph(TBasicObjects basicObjects, TGraph theGraph, CTLogFile log)
        {
            int retnVal = 1;
            string strn = null;
            TBasicObject bo;
            TDigitalIC dic;
            int i;
            TTerminal term;
            TBasicObjectId tId, nId;
            TNode node;
            TBasicObjectId nId0;
            TDigitalIC dIC;
            TWire wire;
            TGraph.TAddObjectResult r;
            foreach (TBasicObject bo_Loopvar1 in basicObjects)
            {
                bo = bo_Loopvar1;
                if (bo.ObjectType == TObjectTypeEnum.icObject)
                {
                    dic = (TDigitalIC)bo;
                    if (dic.NumberOfCircuitObjects(TDigitalIC.TCountControl.doNotIncludeBaseObject) > 0)
                    {
                        // Formatting happens only when logging is on, so strn is left as it was
                        // otherwise.
                        if (log.IsEnabled)
                        {
                            theGraph.FormatObject(bo, ref strn);
                            log.AddLine(strn);
                        }
                        // add the children of the digital ic to the graph
                        int arRsltz = PopulateGraph(dic.ChildCircuitBasicObjects, theGraph, log);
                        for (i = 1; i <= dic.NumberOfPins; i++)
                        {
                            term = dic.FindTerminal(i);
                            if (!(term == null))
                            {
                                tId = term.ObjectId;
                                nId = term.TerminalNodeId;
                                node = (TNode)dic.Nodes[i - 1];
                                nId0 = node.ObjectId;
                                dIC = dic;
                                // Records the terminal and its node against pin i on the IC;
                                // GetWire(i) then supplies the wire used for the arc.
                                dIC.SetConnectingWireInfo(i, tId, nId);
                                wire = (TWire)dic.GetWire(i);
                                theGraph.AddArc(nId0, nId, wire, 1, 1);
                            }
                        }
                    }
                }
                // bo is a device object
                else
                {
                    // Only an objectAdded result is logged; any other AddObject result writes
                    // nothing.
                    r = theGraph.AddObject(bo);
                    if (r == TGraph.TAddObjectResult.objectAdded && log.IsEnabled)
                    {
                        theGraph.FormatObject(bo, ref strn);
                        log.AddLine(strn);
                    }
                }
            }
            return retnVal;
        }
        /// <summary>
        /// Writes a "Graphics List" section: the object CSV header, then one line per object in the
        /// canvas graphics list, formatted by the graph. Nothing is written when the canvas is null
        /// or logging is off.
        /// </summary>
        private static void AddGraphicsListToLog(CTLogFile log, DrawingCanvas dc)
        {
            string objLine = null;
            TBasicObject obj;
            bool test = (dc == null || !log.IsEnabled);
            if (!test)
            {
                log.NewLine();
                log.AddLine("Graphics List");
                log.AddLine(TGraph.formatObjectCsvHeader);
                foreach (TBasicObject obj_Loopvar1 in dc.GraphicsList)
                {
                    obj = (TBasicObject)obj_Loopvar1;
                    dc.graph.FormatObject(obj, ref objLine);
                    // A null line is skipped rather than written as an empty row.
                    test = (objLine == null);
                    if (!test)
                        log.AddLine(objLine);
                }
            }
        }
        /// <summary>
        /// Writes a "Graph Structure" section with one formatted row per adjacency list, in list
        /// order. It is skipped when the canvas is null or logging is off.
        /// </summary>
        private static void AddGraphStructureToLog(CTLogFile log, DrawingCanvas dc)
        {
            string strn = null;
            int i, i0;
            bool test;
            test = (dc == null || !log.IsEnabled);
            if (!test)
            {
                log.NewLine();
                log.AddLine("Graph Structure");
                log.AddLine(TGraph.formatNodeCsvHeader);
                for (i = 0; i < dc.graph.NumberOfAdjacencyLists; i++)
                {
                    i0 = i;
                    dc.graph.FormatNode(i0, ref strn);
                    log.AddLine(strn);
                }
            }
        }
        /// <summary>
        /// Unlocks every flip-flop, including those nested at any depth inside ICs with child
        /// objects, so a digital run starts from unlatched flip-flops. Other object types are
        /// ignored.
        /// </summary>
        private static void ResetLatchedFlipFlopDevices(TBasicObjects localBasicObjects)
        {
            TBasicObject localBasicObject;
            TDigitalFlipFlop dFF;
            TDigitalIC lgIC;
            TBasicObjects childBasicObjs;
            bool test;
            foreach (TBasicObject localBasicObject_Loopvar1 in localBasicObjects)
            {
                localBasicObject = localBasicObject_Loopvar1;
                switch (localBasicObject.ObjectType)
                {
                    case TObjectTypeEnum.flipFlopObject:
                        {
                            dFF = (TDigitalFlipFlop)localBasicObject;
                            dFF.UnlockFlipFlop();
                        }
                        break;
                    case TObjectTypeEnum.icObject:
                        {
                            lgIC = (TDigitalIC)localBasicObject;
                            test = (lgIC.NumberOfCircuitObjects(TDigitalIC.TCountControl.doNotIncludeBaseObject) > 0);
                            if (test)
                            {
                                childBasicObjs = lgIC.ChildCircuitBasicObjects;
                                ResetLatchedFlipFlopDevices(childBasicObjs);
                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Writes nodeValue into digNodeLevel at the circuit node that the device node maps to. A
        /// node with no circuit node (negative index) is ignored. Only a real change counts:
        /// changeCount rises by one and the index is pushed onto circuitNodeList, which holds it
        /// only once however often it changes. Example: setting circuit node 4 from 0 to 1 gives
        /// changeCount +1 and the list [4]; setting it to 1 again does nothing.
        /// </summary>
        private static void AssignNodeLevel(TNode node, int nodeValue, ref int changeCount, ref TSimpleArray<int> digNodeLevel, ref TSimpleArray<int> circuitNodeList, TGraph graph)
        {
            TBasicObjectId nodeId;
            int circuitNodeIndex;
            bool test;
            nodeId = node.ObjectId;
            circuitNodeIndex = graph.CircuitNodeIdFromDeviceNodeId(nodeId);
            test = (circuitNodeIndex < 0);
            if (!test)
            {
                test = (digNodeLevel[circuitNodeIndex] != nodeValue);
                if (test)
                {
                    changeCount++;
                    digNodeLevel[circuitNodeIndex] = nodeValue;
                    test = !(circuitNodeList.Contains(circuitNodeIndex));
                    if (test)
                        circuitNodeList.Push(circuitNodeIndex);
                }
            }
        }
        /// <summary>
        /// Drives each output's current level onto its circuit node through AssignNodeLevel, so
        /// changeCount and circuitNodeList collect the nodes whose level moved in this pass. Gates
        /// and digital sources drive their node 0. Flip-flops drive node indices 0 and 1, each only
        /// when present. ICs with child objects are walked recursively. Levels come from device
        /// state only; no input is read here.
        /// </summary>
        private static void DetermineCircuitOutputLevels(ref int changeCount, ref TSimpleArray<int> digNodeLevel, ref TSimpleArray<int> circuitNodeList, TBasicObjects localBasicObjects, TGraph graph)
        {
            TBasicObject localBasicObject;
            TBasicAnalogObject anaObj;
            TNode node;
            int nodeVal;
            TDigitalFlipFlop dFF;
            int i;
            TDigitalFlipFlop.TNodeIndex nIndex;
            int nIndex0;
            TDigitalIC lgIC;
            TBasicObjects childObjs;
            bool test;
            foreach (TBasicObject localBasicObject_Loopvar1 in localBasicObjects)
            {
                localBasicObject = localBasicObject_Loopvar1;
                switch (localBasicObject.ObjectType)
                {
                    case TObjectTypeEnum.gateObject:
                    case TObjectTypeEnum.digitalSourceObject:
                        {
                            anaObj = (TBasicAnalogObject)localBasicObject;
                            node = (TNode)anaObj.Nodes[0];
                            nodeVal = anaObj.ValueOfDigitalOutput();
                            AssignNodeLevel(node, nodeVal, ref changeCount, ref digNodeLevel, ref circuitNodeList, graph);
                        }
                        break;
                    case TObjectTypeEnum.flipFlopObject:
                        {
                            dFF = (TDigitalFlipFlop)localBasicObject;
                            // Indices 0 and 1 are the flip-flop nodes driven here; indices 2 to 6
                            // are read as inputs in AssignNodeLevelsToInputs.
                            for (i = 0; i <= 1; i++)
                            {
                                nIndex = (TDigitalFlipFlop.TNodeIndex)i;
                                test = dFF.NodeIsPresent(nIndex);
                                if (test)
                                {
                                    // MappedNodeIndex converts the logical node index into the
                                    // position in dFF.Nodes that holds that node.
                                    nIndex0 = dFF.MappedNodeIndex(nIndex);
                                    node = (TNode)dFF.Nodes[nIndex0];
                                    nodeVal = dFF.NodeLevel(nIndex);
                                    AssignNodeLevel(node, nodeVal, ref changeCount, ref digNodeLevel, ref circuitNodeList, graph);
                                }
                            }
                        }
                        break;
                    case TObjectTypeEnum.icObject:
                        {
                            lgIC = (TDigitalIC)localBasicObject;
                            test = (lgIC.NumberOfCircuitObjects(TDigitalIC.TCountControl.doNotIncludeBaseObject) > 0);
                            if (test)
                            {
                                childObjs = lgIC.ChildCircuitBasicObjects;
                                DetermineCircuitOutputLevels(ref changeCount, ref digNodeLevel, ref circuitNodeList, childObjs, graph);
                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Reads circuit node levels back into device inputs. Each gate takes its input levels and
        /// recomputes its output immediately. Each flip-flop takes inputs 2 to 6, but recomputes
        /// its output only when setOutput is true. The propagation pass passes false, so flip-flop
        /// outputs stay fixed while the combinational logic settles.
        /// </summary>
        private static void AssignNodeLevelsToInputs(TBasicObjects localBasicObjects, ref TSimpleArray<int> digNodeLevel, TGraph graph,
            bool setOutput) // flipFlops can have their output changed during this pass
        {
            TBasicObject localBasicObject;
            TDigitalGate gate;
            int i;
            TNode node;
            TBasicObjectId nodeId;
            int cirNodeId;
            int nodeVal;
            TDigitalFlipFlop dFF;
            TDigitalFlipFlop.TNodeIndex nIndex;
            int nIndex0;
            TDigitalIC lgIC;
            TBasicObjects childObjList;
            bool test;
            foreach (TBasicObject localBasicObject_Loopvar1 in localBasicObjects)
            {
                localBasicObject = localBasicObject_Loopvar1;
                switch (localBasicObject.ObjectType)
                {
                    case TObjectTypeEnum.gateObject:
                        {
                            gate = (TDigitalGate)localBasicObject;
                            for (i = 0; i < gate.NumberOfInputs; i++)
                            {
                                node = gate.ValueOfInputNode(i);
                                nodeId = node.ObjectId;
                                cirNodeId = graph.CircuitNodeIdFromDeviceNodeId(nodeId);
                                // The first input with no circuit node ends the loop. Inputs after
                                // it keep whatever level they had, and the output is still
                                // recomputed.
                                test = (cirNodeId < 0);
                                if (test)
                                    break;
                                nodeVal = digNodeLevel[cirNodeId];
                                gate.SetInputLevel(i, nodeVal);
                            }
                            gate.SetOutputLevel();
                        }
                        break;
                    case TObjectTypeEnum.flipFlopObject:
                        {
                            dFF = (TDigitalFlipFlop)localBasicObject;
                            for (i = 2; i <= 6; i++)
                            {
                                nIndex = (TDigitalFlipFlop.TNodeIndex)i;
                                test = (dFF.NodeIsPresent(nIndex));
                                if (test)
                                {
                                    nIndex0 = dFF.MappedNodeIndex(nIndex);
                                    node = (TNode)dFF.Nodes[nIndex0];
                                    nodeId = node.ObjectId;
                                    cirNodeId = graph.CircuitNodeIdFromDeviceNodeId(nodeId);
                                    test = (cirNodeId < 0);
                                    // An unmapped flip-flop input is skipped, and the remaining
                                    // inputs are still read.
                                    if (!test)
                                    {
                                        nodeVal = digNodeLevel[cirNodeId];
                                        dFF.SetNodeLevel(nIndex, nodeVal);
                                    }
                                }
                            }
                            test = !(setOutput);
                            if (!test)
                                dFF.DetermineOutputLevel();
                        }
                        break;
                    case TObjectTypeEnum.icObject:
                        {
                            lgIC = (TDigitalIC)localBasicObject;
                            test = (lgIC.NumberOfCircuitObjects(TDigitalIC.TCountControl.doNotIncludeBaseObject) > 0);
                            if (test)
                            {
                                childObjList = lgIC.ChildCircuitBasicObjects;
                                AssignNodeLevelsToInputs(childObjList, ref digNodeLevel, graph, setOutput);
                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Alternates between driving outputs onto nodes and reading nodes into inputs until a pass
        /// changes no node level, for at most 101 passes (j from 0 to 100). Both changeCount and
        /// cNodeList are reset at the start of each pass, so on return they describe only the last
        /// pass: zero and empty when the logic settled, non-zero when the limit was reached.
        /// Flip-flop outputs are held throughout.
        /// </summary>
        private static void AssignAndPropogateDigitalNodeLevels(ref int changeCount, ref TSimpleArray<int> digNodeLevel, ref TSimpleArray<int> cNodeList, TBasicObjects localBasicObjects, TGraph graph)
        {
            int j;
            bool test;
            for (j = 0; j <= 100; j++)
            {
                changeCount = 0;
                cNodeList.Flush();
                DetermineCircuitOutputLevels(ref changeCount, ref digNodeLevel, ref cNodeList, localBasicObjects, graph);
                AssignNodeLevelsToInputs(localBasicObjects, ref digNodeLevel, graph, false);
                test = (changeCount <= 0);
                if (test)
                    return;
            }
        }
        /// <summary>
        /// Recomputes the output of every flip-flop, recursing into ICs with child objects. It is
        /// called once per outer digital pass, after the combinational logic has settled, so all
        /// flip-flops change together rather than partway through propagation.
        /// </summary>
        private static void DetermineFlipFlopSlaveOutLevels(TBasicObjects localBasicObjects, ref TSimpleArray<int> digNodeLevel, TGraph graph)
        {
            TBasicObject localBasicObject;
            TDigitalFlipFlop dFF;
            TDigitalIC lgIC;
            TBasicObjects childObjList;
            bool test;
            foreach (TBasicObject localBasicObject_Loopvar1 in localBasicObjects)
            {
                localBasicObject = localBasicObject_Loopvar1;
                switch (localBasicObject.ObjectType)
                {
                    case TObjectTypeEnum.flipFlopObject:
                        {
                            dFF = (TDigitalFlipFlop)localBasicObject;
                            dFF.DetermineOutputLevel();
                        }
                        break;
                    case TObjectTypeEnum.icObject:
                        {
                            lgIC = (TDigitalIC)localBasicObject;
                            test = (lgIC.NumberOfCircuitObjects(TDigitalIC.TCountControl.doNotIncludeBaseObject) > 0);
                            if (test)
                            {
                                childObjList = lgIC.ChildCircuitBasicObjects;
                                DetermineFlipFlopSlaveOutLevels(childObjList, ref digNodeLevel, graph);
                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Shows the final digital levels. Flip-flops store their state. Digital displays read each
        /// input's circuit node level and refresh their visible items. Wires are highlighted in the
        /// digital on colour when the level at their start node is non-zero, and unhighlighted when
        /// it is zero. ICs with child objects are walked recursively. A wire or display input whose
        /// node has no circuit node is skipped, so its appearance is left as it was.
        /// </summary>
        private static void SetOutputDeviceVisualState(TBasicObjects localBasicObjects, ref TSimpleArray<int> digNodeLevel, TGraph graph)
        {
            TBasicObject localBasicObject;
            TWire wire;
            TNode node;
            TBasicObjectId nodeId;
            int cirNodeId;
            int nodeVal;
            TDigitalDisplay dig;
            int i;
            TDigitalFlipFlop dFF;
            TDigitalIC lgIC;
            TBasicObjects childObjList;
            bool test;
            foreach (TBasicObject localBasicObject_Loopvar1 in localBasicObjects)
            {
                localBasicObject = localBasicObject_Loopvar1;
                if (localBasicObject.ObjectType != TObjectTypeEnum.wireObject)
                {
                    switch (localBasicObject.ObjectType)
                    {
                        case TObjectTypeEnum.flipFlopObject:
                            {
                                dFF = (TDigitalFlipFlop)localBasicObject;
                                dFF.SetSavedState();
                            }
                            break;
                        case TObjectTypeEnum.icObject:
                            {
                                lgIC = (TDigitalIC)localBasicObject;
                                test = (lgIC.NumberOfCircuitObjects(TDigitalIC.TCountControl.doNotIncludeBaseObject) > 0);
                                if (test)
                                {
                                    childObjList = lgIC.ChildCircuitBasicObjects;
                                    SetOutputDeviceVisualState(childObjList, ref digNodeLevel, graph);
                                }
                            }
                            break;
                        case TObjectTypeEnum.digitalDisplayObject:
                            {
                                dig = (TDigitalDisplay)localBasicObject;
                                for (i = 0; i < dig.NumberOfInputs; i++)
                                {
                                    node = (TNode)dig.Nodes[i];
                                    nodeId = node.ObjectId;
                                    cirNodeId = graph.CircuitNodeIdFromDeviceNodeId(nodeId);
                                    test = (cirNodeId < 0);
                                    if (!test)
                                    {
                                        nodeVal = digNodeLevel[cirNodeId];
                                        dig.SetInputLevel(i, nodeVal);
                                    }
                                }
                                dig.SetVisibleItems();
                            }
                            break;
                    }
                }
                else
                {
                    wire = (TWire)localBasicObject;
                    nodeId = wire.StartNodeId;
                    cirNodeId = graph.CircuitNodeIdFromDeviceNodeId(nodeId);
                    test = (cirNodeId < 0);
                    if (test)
                        continue;
                    nodeVal = digNodeLevel[cirNodeId];
                    test = (nodeVal == 0);
                    if (!test)
                    {
                        wire.HighlightColor = Definitions.defaultDigitalOnColor;
                        wire.IsHighlighted = true;
                    }
                    else
                    {
                        wire.IsHighlighted = false;
                    }
                }
            }
        }
        /// <summary>
        /// Runs when the digital loop reaches its pass limit. The nodes in cNodeList still changed
        /// on the final pass, and the message presents this as latched flip-flops leaving the
        /// circuit unstable. If the user answers Yes, every wire in the adjacency lists of those
        /// circuit nodes is highlighted red (255, 0, 0), and non-wire elements are skipped.
        /// Answering No, or an empty list, highlights nothing.
        /// </summary>
        private static void PopulateThedigitalNodeLevels(TSimpleArray<int> cNodeList, DrawingCanvas dc)
        {
            bool test;
            if (cNodeList.NumberOfEntries > 0)
            {
                MessageBoxResult result;
                result = MessageBox.Show("This circuit contains latched flip-flops which can leave the circuit in an " +
                    "unstable state.\r\nContinue with implicit reset feature?", "Disconnected element found",
                        MessageBoxButton.YesNo, MessageBoxImage.Question);
                test = !(result == MessageBoxResult.Yes);
                if (!test)
                {
                    int i;
                    TAdjacencyList adjList;
                    int j;
                    TAdjacencyElement adjEle;
                    TBasicObject localBasicObject;
                    for (i = 0; i < dc.graph.NumberOfAdjacencyLists; i++)
                    {
                        adjList = dc.graph.ValueOfAdjacencyList(i);
                        test = !(cNodeList.Contains(adjList.CircuitNodeId));
                        if (!test)
                        {
                            for (j = 0; j < adjList.NumberOfElements; j++)
                            {
                                adjEle = adjList.ValueOfElementAtIndex(j);
                                localBasicObject = adjEle.obj;
                                test = !(localBasicObject.ObjectType == TObjectTypeEnum.wireObject);
                                if (test)
                                    continue;
                                localBasicObject.SetHighlightColour(255, 0, 0);
                                localBasicObject.IsHighlighted = true;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Walks the object tree, descending into the child objects of every IC object; a null
        /// collection ends that branch of the walk.
        /// </summary>
        private static void RescurseFindDgitalDevices(TBasicObjects basicObjects)
        {
            TBasicObject bo;
            TDigitalIC dic;
            TBasicObjects childBasicObjs;
            bool test;
            test = !(basicObjects != null);
            if (test)
                return;
            foreach (TBasicObject bo_Loopvar1 in basicObjects)
            {
                bo = bo_Loopvar1;
                if (bo.ObjectType == TObjectTypeEnum.icObject)
                {
                    dic = (TDigitalIC)bo;
                    childBasicObjs = dic.ChildCircuitBasicObjects;
                    RescurseFindDgitalDevices(childBasicObjs);
                }
            }
        }
        /// <summary>
        /// Digital simulation. The graph is rebuilt only when the canvas has none or when its
        /// version differs from the version the graph was built for; otherwise the existing graph
        /// is reused and only its circuit nodes are renumbered. The disconnected-element check runs
        /// only after a rebuild. The outer loop propagates levels, updates flip-flops and drives
        /// outputs again until a full pass changes nothing, for up to 501 passes.
        /// </summary>
        private static void DigitalAnalysis(DrawingCanvas dc)
        {
            bool ok = true;
            bool writeCircuitStructure = false;
            bool test;
            TGraph graph = dc.graph;
            // With a missing graph, makeGraph alone is true. With a version mismatch,
            // recreateGraph and makeGraph are both true. With a matching version, all three lead
            // to reuse.
            bool createGraph = (graph != null && dc.VersionNumber == graph.ViewVersionNumber);
            bool recreateGraph = (graph != null && !(createGraph));
            bool makeGraph = (graph == null) ? true : recreateGraph;
            CTLogFile log = dc.analysisLog;
            int count = 0;
            TBasicObjects localBasicObjects;
            if (writeCircuitStructure)
            {
                dc.SetAnalysisLogFilename();
                log.Filename = dc.analysisLogFilename;
            }
            if (recreateGraph)
                dc.graph = null;
            if (makeGraph)
                dc.graph = new TGraph(dc.VersionNumber);
            if (makeGraph)
            {
                count = PopulateGraph(dc.BasicObjects, dc.graph, log);
                if (count < 0)
                    ok = false;
            }
            if (!ok)
                return;
            if (makeGraph)
            {
                // count serves as the number of circuit nodes: it sizes the level array below, and
                // a value of zero skips the simulation.
                count = dc.graph.SetCircuitNodesInAdjacencyLists();
            }
            else
            {
                count = dc.graph.SetCircuitNodesInAdjacencyLists();
            }
            if (writeCircuitStructure)
            {
                AddGraphStructureToLog(log, dc);
                log.Close();
                return;
            }
            localBasicObjects = dc.BasicObjects;
            // Clears highlights left from an earlier run before disconnected parts or wire levels
            // are highlighted again.
            localBasicObjects.SetIsHighlighted(false);
            if (makeGraph)
            {
                dc.graph.SetDisconnectedElements();
                CheckForDisconnectedElements(dc, ref ok);
            }
            if (!ok)
                return;
            if (count > 0)
            {
                int i = 0;

                // A new level array sized by count is created on every run, so levels from an
                // earlier run are not carried over.
                dc.graph.digitalNodeLevel = new TSimpleArray<int>(count, 0, true, TSimpleArraySupport.IntCompareFunction);
                TSimpleArray<int> cNodeList = TSimpleArraySupport.IntDefaultArray();
                // Flip-flops are unlocked before the first pass, so latched state from a previous
                // run does not hold their outputs.
                ResetLatchedFlipFlopDevices(dc.BasicObjects);
                // Each pass settles the combinational logic with flip-flop outputs fixed, updates
                // the flip-flop outputs, then drives all outputs once more. The changes from that
                // last step, added to any left by the inner loop, decide whether another pass is
                // needed.
                for (; i <= 500; i++)
                {
                    int changeCount = 0;
                    cNodeList.Flush();
                    AssignAndPropogateDigitalNodeLevels(ref changeCount, ref dc.graph.digitalNodeLevel, ref cNodeList, dc.BasicObjects, dc.graph);
                    DetermineFlipFlopSlaveOutLevels(dc.BasicObjects, ref dc.graph.digitalNodeLevel, dc.graph);
                    DetermineCircuitOutputLevels(ref changeCount, ref dc.graph.digitalNodeLevel, ref cNodeList, dc.BasicObjects, dc.graph);
                    test = (changeCount <= 0);
                    if (test)
                    {
                        break;
                    }
                }
                // After a break, i is at most 500. When all 501 passes run without settling, the
                // for loop leaves i at 501, and the unstable nodes are shown instead of the
                // result.
                test = (i <= 500);
                if (!test)
                {
                    PopulateThedigitalNodeLevels(cNodeList, dc);
                }
                else
                {
                    // Displays and digital scopes are updated only for a settled circuit.
                    SetOutputDeviceVisualState(dc.BasicObjects, ref dc.graph.digitalNodeLevel, dc.graph);
                    dc.UpdateDigiScopes(dc.graph.digitalNodeLevel);
                }
            }
            dc.InvalidateVisual();
            RescurseFindDgitalDevices(dc.BasicObjects);
        }
        /// <summary>
        /// Iterative DC analysis for circuits with diodes and lamps, whose models depend on their
        /// operating state. Each iteration builds and solves the node equation, lets each such
        /// device choose its state from the solved voltages, and stops when no device changed.
        /// After a state change, the graph is discarded and repopulated before the next solve.
        /// Meters are updated only after convergence.
        /// </summary>
        private static void IterativeDCAnalysis(DrawingCanvas dc)
        {
            int i;
            int count;
            int error;
            int changeCount;
            MessageBoxResult result0;
            bool convergenceFailure = true;
            bool ok = true;
            CTLogFile log = dc.analysisLog;
            // Always starts from a new graph rather than reusing one, unlike the digital path.
            dc.graph = null;
            dc.graph = new TGraph(dc.VersionNumber);
            count = PopulateGraph(dc.BasicObjects, dc.graph, log);
            if (count < 0)
                ok = false;
            if (!ok)
                return;
            count = dc.graph.SetCircuitNodesInAdjacencyLists();
            TBasicObjects localBasicObjects = dc.BasicObjects;
            localBasicObjects.SetIsHighlighted(false);
            dc.graph.SetDisconnectedElements();
            CheckForDisconnectedElements(dc, ref ok);
            if (!ok)
                return;
            if (count > 0)
            {
                // Allows up to 200 iterations, with i running from 1 to 200.
                i = 1;
                while (i <= 200)
                {
                    dc.graph.BuildAugmentedNodeEqn(count);
                    error = dc.graph.SolveNodeEqn();
                    // A zero result from SolveNodeEqn means the equation could not be solved; the
                    // loop stops and reports a convergence failure.
                    if (error == 0)
                    {
                        convergenceFailure = true;
                        break;
                    }
                    changeCount = 0;
                    SetDeviceStateNonLinearDevices(ref changeCount, dc.BasicObjects, dc.graph);
                    // No device changed state, so the last solution is consistent with every
                    // device state and is kept.
                    if (changeCount <= 0)
                    {
                        convergenceFailure = false;
                        break;
                    }
                    dc.graph = null;
                    dc.graph = new TGraph(dc.VersionNumber);
                    // The next solve uses a graph built after the state changes; disconnected
                    // elements are not checked again.
                    PopulateGraph(dc.BasicObjects, dc.graph, log);
                    dc.graph.SetCircuitNodesInAdjacencyLists();
                    i++;

                    // Status is refreshed on every tenth iteration (10, 20, and so on), and the
                    // final count is shown after the loop.
                    if (i % 10 == 0)
                        globals.SetStatusBarText(Definitions.analysisTypeStr[2] +
                            " Analysing: Iteration number " + i);
                }
                globals.SetStatusBarText(Definitions.analysisTypeStr[2] +
                    " Analysing: Iteration number " + i);
                // convergenceFailure starts as true, so running out of iterations also reports
                // failure: after 200 iterations with changes, i is 201 and the flag is still true.
                // When count is zero the loop is skipped, no message appears, and meters are not
                // updated.
                if (convergenceFailure)
                {
                    result0 = MessageBox.Show(globals.mainWindow,
                        "Failed to reach convergence state", "DC Analysis Iterative",
                            MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            if (!convergenceFailure)
            {
                dc.UpdateMeters();
            }
            dc.InvalidateVisual();
        }
        /// <summary>
        /// Turns the phase line into group delay, in place. Each neighbouring pair of points gives
        /// -(phase change in degrees / frequency change) / 360, placed at the mid frequency. For
        /// example, points (100, -10) and (200, -46) give 36/100/360 = 0.001 at 150. The result
        /// has one point fewer than the input. A pair with zero frequency change is skipped, and
        /// the earlier point is kept as the reference.
        /// </summary>
        private static void ModifyPhase(Utilities.TGraphInfo graphInfo)
        {
            int i;
            bool test;
            TSimpleArray<double> freq = TSimpleArraySupport.DoubleDefaultArray();
            TSimpleArray<double> groupDelay = TSimpleArraySupport.DoubleDefaultArray();
            double x1 = 0.0;
            double f1 = 0.0;
            double x0 = 0.0;
            double f0 = 0.0;
            // Only the first line of the graph is converted.
            TLineInfo line = graphInfo.LineArray[graphInfo.LineArray.FirstIndex];
            for (i = line.xValue.FirstIndex; i <= line.xValue.LastIndex; i++)
            {
                double d1, d2, d3;
                double midX;
                // The first point only sets the reference pair (x1, f1).
                test = !(i == line.xValue.FirstIndex);
                if (!test)
                {
                    line.GetPoint(i, ref x1, ref f1);
                    continue;
                }
                line.GetPoint(i, ref x0, ref f0);
                d1 = f0 - f1;  // phase
                d2 = x0 - x1; // freq
                test = (d2 == 0.0);
                if (test)
                    continue;
                d3 = -((d1 / d2) / 360.0);
                midX = ((x0 + x1) / 2.0);
                freq.Push(midX);
                groupDelay.Push(d3);
                f1 = f0;
                x1 = x0;
            }
            // The line is emptied and refilled with the group delay points, so the graph keeps the
            // same line object.
            line.Flush();
            for (i = freq.FirstIndex; i <= freq.LastIndex; i++)
                line.AddPoint(freq[i], groupDelay[i]);
        }
        /// <summary>
        /// Sweeps the analyzer's frequency range on a log scale. At each frequency it solves the
        /// node equation, logs magnitude and angle for every node row, and plots one value for the
        /// node attached to the analyzer's terminal. The plot goes into an analysis tab that is
        /// found by title or created, then painted. It runs after AnalyzeCommand has built and
        /// solved dc.graph, and each step calls ResetWorkingEqn before applying the new frequency.
        /// </summary>
        private static void AnalysePlotFrequency(DrawingCanvas dc, TAnalyzer analyzer, CTLogFile log)
        {
            TGraph graph = dc.graph;
            string title = null;
            string id = null;
            int terminalId = analyzer.TerminalId;
            int circuitNodeId = graph.FindCircuitNodeId(TObjectTypeEnum.terminalObject, terminalId, dc.BasicObjects);
            string str = "Terminal Id: " + terminalId + " Circuit Node Id: " + circuitNodeId;
            string strn;
            bool test;
            log.NewLine();
            // A terminal with no circuit node gets a log line, and no plot or tab is made.
            test = (circuitNodeId >= 0);
            if (test)
                log.AddLine(str);
            else
            {
                strn = "Frequency Response terminal Id" + terminalId;
                log.AddLine(strn);
                return;
            }
            Utilities.TGraphInfo graphInfo = new Utilities.TGraphInfo(str, analyzer.XAxisInfo, analyzer.YAxisInfo);
            dc.CreateAnalysisWindowTitle(ref title, ref id, Definitions.analyserCommand, analyzer.ObjectId.Id);
            DrawingCanvas childdc;
            childdc = globals.Tab_FindTabItemDrawingCanvas(title);
            test = !(childdc == null);
            if (!test)
            {
                childdc = TTabSupport.Tab_MakeNewTab(DrawingCanvas.TDrawingCanvasSource.analyzer, null, null, title);
            }
            // The tab is sized and given the new graph info on every run, replacing any graph info
            // it held.
            childdc.Width = 800;
            childdc.Height = 400;
            childdc.GraphInfo = graphInfo;
            // Points are added to the line read back through childdc.GraphInfo, and that is the
            // line painted at the end.
            Utilities.TGraphInfo graphInfo0 = childdc.GraphInfo;
            Utilities.TLineInfo line = graphInfo0.LineArray[graphInfo0.LineArray.FirstIndex];
            // With no circuit nodes there is nothing to solve; the tab exists but is left
            // unpainted.
            test = !(graph.NumberOfCircuitNodes <= 0);
            if (!test)
                return;
            double freqMin = analyzer.FreqMin;
            double freqMax = analyzer.FreqMax;
            int maxLoops = analyzer.FreqPointsPerDecade;
            strn = title + "\tFrequency\t";
            log.AddLine(strn);
            // The header has two columns per node row, magnitude then angle, matching the values
            // written for each frequency.
            string str0 = "\tfrequency" + "\tFrequency";
            int j;
            for (j = graph.FirstNodeEqnRowIndex; j <= graph.LastNodeEqnRowIndex; j++)
            {
                str0 += "\tNode\t" + j + "\tNode\t" + j + "\t";
            }
            log.AddLine(str0);
            // logFreq and index drive GenerateLogSpacedValue, which takes index by reference and
            // uses maxLoops points per decade. The sweep stops once freq passes freqMax or index
            // reaches 500.
            double logFreq = Math.Log10(freqMin);
            int index = 1;
            double freq = freqMin;
            int error;
            TAugmentedNodeEqn nodeEqn;
            TComplex voltage;
            double mod, angle;
            double plotValue;
            while (freq <= freqMax)
            {
                graph.ResetWorkingEqn();
                graph.ApplyFrequency(freq);
                error = graph.SolveNodeEqn();
                nodeEqn = graph.WorkingNodeEqn;
                str0 = freq.ToString();
                test = (error == 0);
                // A zero error means the equation is unsolvable, as in the other analysis paths;
                // that frequency adds a note to the log and no plot point.
                if (!test)
                {
                    mod = 0.0;
                    angle = 0.0;
                    for (j = graph.FirstNodeEqnRowIndex; j <= graph.LastNodeEqnRowIndex; j++)
                    {
                        voltage = nodeEqn.NodeVoltage(j);
                        voltage.MagnitudeAndAngleOf(ref mod, ref angle, TComplex.TAngleType.angleInDegrees);
                        str0 += "\t" + mod + "\t" + angle;
                        // plot used for graph
                        test = !(j == circuitNodeId);
                        // Only the row whose index equals the analyzer's circuit node id adds a
                        // plot point.
                        if (!test)
                        {
                            plotValue = 0.0;
                            switch (analyzer.FreqPlotType)
                            {
                                case TAnalyzer.TFreqPlotType.magnitudeVolts:
                                    plotValue = mod;
                                    break;
                                case TAnalyzer.TFreqPlotType.phaseDegrees:
                                case TAnalyzer.TFreqPlotType.groupDelay:
                                    // For group delay the angle is plotted here, and ModifyPhase
                                    // converts the whole line after the sweep.
                                    plotValue = angle;
                                    break;
                                case TAnalyzer.TFreqPlotType.magnitudeDb:
                                    // Gives decibels relative to FreqZeroDbRef: a magnitude of 0.5
                                    // with a reference of 1 gives 20 * log10(0.5), about -6.02 dB.
                                    plotValue = 20.0 * Math.Log10(Math.Abs(mod / analyzer.FreqZeroDbRef));
                                    break;
                            }
                            line.AddPoint(freq, plotValue);
                        }
                    }
                }
                else
                {
                    str0 += "\tUnsolvable equation";
                }
                log.AddLine(str0);
                freq = Utilities.TGraphInfo.GenerateLogSpacedValue(ref index, logFreq, maxLoops);
                test = (index < 500);
                if (!test)
                    break;
            }
            test = !(analyzer.FreqPlotType == TAnalyzer.TFreqPlotType.groupDelay);
            if (!test)
                ModifyPhase(graphInfo0);
            TBaseObject baseObj = childdc.BaseObject;
            test = !(baseObj == null);
            // Painting needs the child canvas's base object; without one, the points stay in
            // GraphInfo unpainted.
            if (!test)
                return;
            TGraphClientWindow.Paint(childdc);
        }
        /// <summary>
        /// Entry point for the analyse command. Digital and iterative DC analysis are handed off
        /// and return at once. Every other type is handled here: build the graph with logging,
        /// check for disconnected elements, and solve the node equation once at the graph
        /// frequency, or repeatedly under a goal seeker. Then meters and non-linear device states
        /// are updated and each frequency-response analyzer is plotted. The log is opened before
        /// the graph is built and closed on every path that reaches that point.
        /// </summary>
        static public void AnalyzeCommand(DrawingCanvas dc)
        {
            bool ok = true;
            bool test;
            TComplex[] valCompArray = new TComplex[2];
            TComplex cuVal = new TComplex(0.0);
            TAnalysisType analysisType = TGraph.DetermineAnalysisType(dc);
            CTLogFile log;
            int count;
            TBasicObjects localBasicObjects;
            string errorMessage;
            TBasicAnalogObject xObj, yObj, yObj2;
            TGoalSeeker goalSeeker;
            double value;
            MessageBoxResult result0;
            double freq;
            string str;
            TAugmentedNodeEqn newNodeEqn;
            int error;
            TComplex xVoltage, yVoltage, xCurrent, yCurrent;
            MessageBoxResult result;
            int changeCount;
            TAnalyzer anaObj;
            // A page with no analysis object gives undefinedAnalysisType; the user is told and no
            // analysis runs.
            test = !(analysisType == TAnalysisType.undefinedAnalysisType);
            if (!test)
            {
                MessageBoxResult result1 = MessageBox.Show(globals.mainWindow, "There is no analysis object on this page.", AssemblyTitle,
                    MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                return;
            }
            globals.SetStatusBarText(Definitions.analysisTypeStr[(int)analysisType] + " Analysing: Start");
            switch (analysisType)
            {
                case TAnalysisType.digitalAnalysis:
                    DigitalAnalysis(dc);
                    return;
                case TAnalysisType.DCAnalysisIterative:
                    dc.UpdateValueSliderTargetDevices();
                    IterativeDCAnalysis(dc);
                    return;
            }
            // Before the graph is built, which takes a source's frequency when the source is added.
            dc.UpdateValueSliderTargetDevices();
            // The graph is always rebuilt from scratch on this path.
            dc.graph = null;
            dc.graph = new TGraph(dc.VersionNumber);
            dc.SetAnalysisLogFilename();
            log = dc.analysisLog;
            log.Filename = dc.analysisLogFilename;
            // Logging is turned on or off per canvas before the log opens; when it is off, the log
            // helpers above skip their output.
            log.IsEnabled = dc.AnalysisLogEnabled;
            log.Open();
            log.AddLine("Graphics List");
            log.AddLine(TGraph.formatObjectCsvHeader);
            count = PopulateGraph(dc.BasicObjects, dc.graph, log);
            test = !(count >= 0);
            if (test)
                ok = false;
            if (ok)
            {
                count = dc.graph.SetCircuitNodesInAdjacencyLists();
                localBasicObjects = dc.BasicObjects;
                localBasicObjects.SetIsHighlighted(false);
                dc.graph.SetDisconnectedElements();
                AddGraphStructureToLog(log, dc);
                CheckForDisconnectedElements(dc, ref ok);
                if (ok)
                {
                    errorMessage = null;
                    xObj = null;
                    yObj = null;
                    yObj2 = null;
                    // A pending goal seeker needs its X device and one or two Y devices on this
                    // canvas. The first missing device sets errorMessage, and the later lookups
                    // are skipped.
                    test = !(globals.globalPostAnalyseGoalSeekerObject != null);
                    if (!test)
                    {
                        goalSeeker = (TGoalSeeker)globals.globalPostAnalyseGoalSeekerObject;
                        xObj = dc.FindObject(goalSeeker.XObjectTypeWithConversion, goalSeeker.XDeviceId);
                        if (xObj == null)
                        {
                            errorMessage = "Goal Seeker X device error, device Id: " + goalSeeker.XDeviceIdStr;
                        }
                        else
                        {
                            yObj = dc.FindObject(goalSeeker.YObjectTypeWithConversion, goalSeeker.YDeviceId1);
                            if (yObj == null)
                            {
                                errorMessage = "Goal Seeker Y deviceDrawingCanvas error on device 1, device Id: " + goalSeeker.YDeviceIdStr1;
                            }
                            else if (goalSeeker.IsTerminalToTerminalYObject)
                            {
                                yObj2 = dc.FindObject(goalSeeker.YObjectTypeWithConversion, goalSeeker.YDeviceId2);
                                if (yObj2 == null)
                                {
                                    errorMessage = "Goal Seeker Y device error on device 2, device Id: " + goalSeeker.YDeviceId2;
                                }
                            }
                        }
                        if (errorMessage == null)
                        {
                            value = TValueSlider.GetTargetDeviceValue(xObj, goalSeeker.XObjectType,
                                goalSeeker.XObjectValueType);
                            // Starts the goal seeker from the X device's current value.
                            goalSeeker.Init(value);
                        }
                        else
                        {
                            result0 = MessageBox.Show(globals.mainWindow,
                                errorMessage, "Goal Seeker",
                                    MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.Yes);
                            // Clearing the global makes the loop below run once, as a plain
                            // analysis.
                            globals.globalPostAnalyseGoalSeekerObject = null;
                        }
                    }
                    // Runs one pass per goal-seeker step; without a goal seeker, the loop breaks
                    // after the first solve. The graph is kept across passes, and the equation is
                    // rebuilt from it at the start of each pass.
                    while (true)
                    {
                        dc.graph.BuildAugmentedNodeEqn(count);
                        // With no circuit nodes, applying the frequency, logging the equation and
                        // solving are all skipped.
                        test = !(dc.graph.NumberOfCircuitNodes > 0);
                        if (!test)
                        {
                            freq = dc.graph.Frequency;
                            log.NewLine();
                            log.AddLine("Analysis Info");
                            str = freq.ToString();
                            log.AddLine(str);
                            dc.graph.ApplyFrequency(freq);
                        }
                        test = !(dc.graph.NumberOfCircuitNodes > 0);
                        if (!test)
                        {
                            newNodeEqn = dc.graph.WorkingNodeEqn;
                            newNodeEqn.OutputEquation(log, "dc Analysis: Start Equation");
                        }
                        test = !(dc.graph.NumberOfCircuitNodes > 0);
                        if (!test)
                        {
                            error = dc.graph.SolveNodeEqn();
                            newNodeEqn = dc.graph.WorkingNodeEqn;
                            newNodeEqn.OutputEquation(log, "dc Analysis: Solution");
                            test = !(error == 0);
                            if (!test)
                            {
                                log.NewLine();
                                log.AddLine("Unsolvable Aug. Node Eqn");
                            }
                            AddGraphicsListToLog(log, dc);
                        }

                        test = (globals.globalPostAnalyseGoalSeekerObject == null);
                        if (test)
                            break;
                        goalSeeker = (TGoalSeeker)globals.globalPostAnalyseGoalSeekerObject;
                        xVoltage = 0.0; yVoltage = 0.0; xCurrent = 0.0; yCurrent = 0.0;
                        // The first Y device's voltage and current go into xVoltage and xCurrent.
                        // For a terminal-to-terminal Y, the second device's voltage goes into
                        // yVoltage. Each call overwrites valCompArray.
                        dc.graph.GetValues(yObj, ref xVoltage, ref xCurrent, ref valCompArray);
                        test = !(goalSeeker.IsTerminalToTerminalYObject);
                        if (!test)
                        {
                            dc.graph.GetValues(yObj2, ref yVoltage, ref yCurrent, ref valCompArray);
                        }
                        goalSeeker.UpdateState(xVoltage, yVoltage, xCurrent);
                        // log the goal seeker progress
                        log.NewLine();
                        log.AddLine(TGoalSeeker.csvLogHeader);
                        log.AddLine(goalSeeker.CsvLog);
                        value = goalSeeker.XValue;
                        // The new X value is written to the device for the next pass.
                        TValueSlider.SetTargetDeviceValue(xObj, goalSeeker.XObjectTypeWithConversion,
                            goalSeeker.XObjectValueType, value);
                        test = !(goalSeeker.XObjectType == TObjectTypeEnum.sourceObject &&
                            goalSeeker.XObjectValueType == TObjectValueType.frequencyValueType);
                        // A source frequency is also set on the graph directly, because the graph
                        // took the source's frequency when the source was added and is not rebuilt
                        // between passes.
                        if (!test)
                        {
                            dc.graph.Frequency = value;
                        }
                        // IsDone ends the loop. The global is cleared so a later AnalyzeCommand
                        // does not pick this search up again, and a message appears if it finished
                        // without converging.
                        test = !(goalSeeker.IsDone);
                        if (!test)
                        {
                            globals.globalPostAnalyseGoalSeekerObject = null;
                            test = goalSeeker.IsConverged;
                            if (!test)
                            {
                                result = MessageBox.Show(globals.mainWindow, "Goal seeker: limit reached without convergence", "Goal Seeker",
                                    MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation, System.Windows.MessageBoxResult.Yes);
                            }
                            break;
                        }
                    }
                    // Runs after the loop, so meters show the last solution, which is the final
                    // goal-seeker step when one ran.
                    dc.UpdateMeters();
                    changeCount = 0;
                    // Diode and lamp states are set from this solution; the change count is not
                    // used on this path, so no re-solve follows.
                    SetDeviceStateNonLinearDevices(ref changeCount, dc.BasicObjects, dc.graph);
                    dc.InvalidateVisual();
                    // update the Analysis object
                    foreach (TBasicObject localBasicObject in dc.GraphicsList)
                    {
                        // Each frequency-response analyzer in the graphics list gets its own sweep
                        // on the same solved graph; other analyzer types are ignored.
                        test = !(localBasicObject.ObjectType == TObjectTypeEnum.analyzerObject);
                        if (!test)
                        {
                            anaObj = (TAnalyzer)localBasicObject;
                            test = !(anaObj.AnalyzerType == TAnalyzer.TAnalyzerType.frequencyResponse);
                            if (!test)
                                AnalysePlotFrequency(dc, anaObj, log);
                        }
                    }
                }
            }
            // Reached on every path after Open, including when graph population or the
            // disconnected-element check stopped the run.
            log.Close();
        }
        /// <summary>
        /// Lets each diode and lamp choose its state from the current solution. The device's node
        /// voltages are fetched into an array sized to its node count, and the first two are passed
        /// to SetState. Each device that reports a change adds one to changeCount. Other
        /// miscellaneous types are ignored, and ICs with child objects are searched recursively.
        /// IterativeDCAnalysis treats a zero count as convergence.
        /// </summary>
        private static void SetDeviceStateNonLinearDevices(ref int changeCount, TBasicObjects localBasicObjects, TGraph graph)
        {
            TComplex[] valCompArray;
            TBasicObject localBasicObject;
            TDiode diode;
            bool diodeDeviceHasChanged;
            TMiscellaneous misc;
            bool miscStateChanged;
            TDigitalIC lgIC;
            TBasicObjects childBasicObjs;
            bool test;
            foreach (TBasicObject localBasicObject_Loopvar1 in localBasicObjects)
            {
                localBasicObject = localBasicObject_Loopvar1;
                switch (localBasicObject.ObjectType)
                {
                    case TObjectTypeEnum.diodeObject:
                        {
                            diode = (TDiode)localBasicObject;
                            valCompArray = new TComplex[diode.Nodes.NumberOfObjects];
                            graph.GetVoltages(diode, ref valCompArray);
                            diodeDeviceHasChanged = false;
                            diode.SetState(valCompArray[0], valCompArray[1], ref diodeDeviceHasChanged);
                            test = !(diodeDeviceHasChanged);
                            if (!test)
                                changeCount++;
                        }
                        break;
                    case TObjectTypeEnum.miscellaneousObject:
                        {
                            misc = (TMiscellaneous)localBasicObject;
                            switch (misc.MiscellaneousType)
                            {
                                case TMiscellaneous.TMiscellaneousType.lamp:
                                    valCompArray = new TComplex[misc.Nodes.NumberOfObjects];
                                    graph.GetVoltages(misc, ref valCompArray);
                                    miscStateChanged = false;
                                    misc.SetState(valCompArray[0], valCompArray[1], ref miscStateChanged);
                                    test = !(miscStateChanged);
                                    if (!test)
                                        changeCount++;
                                    break;
                            }
                        }
                        break;
                    case TObjectTypeEnum.icObject:
                        {
                            lgIC = (TDigitalIC)localBasicObject;
                            test = (lgIC.NumberOfCircuitObjects(TDigitalIC.TCountControl.doNotIncludeBaseObject) > 0);
                            if (test)
                            {
                                childBasicObjs = lgIC.ChildCircuitBasicObjects;
                                SetDeviceStateNonLinearDevices(ref changeCount, childBasicObjs, graph);
                            }
                        }
                        break;
                }
            }
        }
    }
}
