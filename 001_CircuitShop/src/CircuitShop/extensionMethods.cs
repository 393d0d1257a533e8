/*
 * Flushes pending UI work by synchronously invoking an empty delegate on the element's dispatcher,
 * with the priority chosen by overload.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace CircuitShop
{
  public static class ExtensionMethods
  {
    private static Action EmptyDelegate = delegate() { };

    public static void Refresh(this UIElement uiElement)
    {
      // At Render priority, Invoke returns only after queued operations at Render or higher
      // priority have run.
      uiElement.Dispatcher.Invoke(DispatcherPriority.Render, EmptyDelegate);
    }

    /// <summary>
    /// UIElement arguments bind to the more specific overload above; other Visuals land here at
    /// Send priority.
    /// </summary>
    public static void Refresh(this System.Windows.Media.Visual visElement)
    {
      visElement.Dispatcher.Invoke(DispatcherPriority.Send, EmptyDelegate);
    }
  }
}
