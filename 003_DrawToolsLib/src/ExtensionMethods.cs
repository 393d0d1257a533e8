using System;
using System.Windows;
using System.Windows.Threading;



namespace DrawToolsLib
{
    public static class ExtensionMethods
    {
        public static void Refresh(this TBasicObject uiElement)
        {
            // An empty delegate invoked at Render priority blocks until queued work of that
            // priority or higher, including pending rendering, has run.
            uiElement.Dispatcher.Invoke(DispatcherPriority.Render, new Action(delegate { }));
        }
    }
}
