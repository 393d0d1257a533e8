/*
 * Opens and closes the analog component toolbox windows from a palette of tool toggles and command
 * buttons. The constructor routes every tool toggle's mouse press to the main window's shared
 * handler and binds eleven toolbox commands, each to a toggle handler and an enable handler. Each
 * toggle handler keeps its window in a field on MainWindow.staticMainWindow, so repeated presses
 * open or close a single window of each kind rather than stacking copies. New windows are placed
 * at fixed offsets from this palette's current corner and are owned by it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Microsoft.Win32;

namespace CircuitShop
    {
/// <summary>
/// Interaction logic for AnalogToolboxWindow.xaml
/// </summary>
public partial class AnalogToolboxWindow : Window
    {
    /// <summary>
    /// Requires MainWindow.staticMainWindow to be set before this window is built, because the
    /// handler delegates below take that instance as their target.
    /// </summary>
    public AnalogToolboxWindow()
        {
        InitializeComponent();
        MainWindow MW =  MainWindow.staticMainWindow;

        // PreviewMouseDown tunnels, so the main window's handler sees each press before the toggle
        // button handles it; all nineteen toggles share that one handler, so tool choice for this
        // palette is decided there, not in this class.
        this.ToolToggle1.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        this.ToolToggle2.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        this.ToolToggle3.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        this.ToolToggle4.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        this.ToolToggle5.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        this.ToolToggle6.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        this.ToolToggle7.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        this.ToolToggle8.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        this.ToolToggle9.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        this.ToolToggle10.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        this.ToolToggle11.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        this.ToolToggle12.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        this.ToolToggle13.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        this.ToolToggle14.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        this.ToolToggle15.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        this.ToolToggle16.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        this.ToolToggle17.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        this.ToolToggle18.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);
        this.ToolToggle19.PreviewMouseDown += new MouseButtonEventHandler(MW.ToolButton_PreviewMouseDown);

        // Each command gets an Executed handler that toggles one toolbox window and a CanExecute
        // handler that enables it; the wiring itself is done by MainWindow.BindCommand.
        MainWindow.BindCommand( this, CustomCommands.ResistorToolbox,
                ResistorToolboxCommandHandler, ResistorToolboxEnabled_Handler );

        MainWindow.BindCommand( this, CustomCommands.CapacitorToolbox,
                CapacitorToolboxCommandHandler, CapacitorToolboxEnabled_Handler );

        MainWindow.BindCommand( this, CustomCommands.InductorToolbox,
                InductorToolboxCommandHandler, InductorToolboxEnabled_Handler );

        MainWindow.BindCommand( this, CustomCommands.SourceToolbox,
                SourceToolboxCommandHandler, SourceToolboxEnabled_Handler );

        MainWindow.BindCommand( this, CustomCommands.DiodeToolbox,
                DiodeToolboxCommandHandler, DiodeToolboxEnabled_Handler );

        MainWindow.BindCommand( this, CustomCommands.TransistorToolbox,
                TransistorToolboxCommandHandler, TransistorToolboxEnabled_Handler );

        MainWindow.BindCommand( this, CustomCommands.MiscellaneousToolbox,
                MiscellaneousToolboxCommandHandler, MiscellaneousToolboxEnabled_Handler );

        MainWindow.BindCommand( this, CustomCommands.GroundToolbox,
                GroundToolboxCommandHandler, GroundToolboxEnabled_Handler );

        MainWindow.BindCommand( this, CustomCommands.TerminalToolbox,
                TerminalToolboxCommandHandler, TerminalToolboxEnabled_Handler );

        MainWindow.BindCommand( this, CustomCommands.SwitchToolbox,
                SwitchToolboxCommandHandler, SwitchToolboxEnabled_Handler );

        MainWindow.BindCommand( this, CustomCommands.AudioToolbox,
                AudioToolboxCommandHandler, AudioToolboxEnabled_Handler );

        }

    /// <summary>
    /// Toggles the resistor toolbox: a null field opens a new window, a live one is closed. The
    /// other toolbox handlers below follow the same steps with their own field, window type and
    /// offset.
    /// </summary>
    public void ResistorToolboxCommandHandler( object sender, ExecutedRoutedEventArgs args )
        {
        MainWindow MW =  MainWindow.staticMainWindow;

        // A null field is the only sign this code uses that no resistor toolbox is open; the
        // Closed delegate below keeps it accurate when the window is closed some other way.
        if( MW.resistorToolboxWindow == null )
            {
            // The palette corner is read at press time, so the toolbox appears next to wherever
            // the palette has been moved.
            double left = this.Left;
            double top = this.Top;

            // Left and Top are set before Show, so the window first appears at the computed spot.
            MW.resistorToolboxWindow = new ToolboxResistor();
            // Offsets place toolboxes on a grid: columns at +5, +43, +81 and +119 (38 units apart)
            // and rows at +75, +100 and +125, so a palette at (200, 100) puts this one at (205,
            // 175).
            MW.resistorToolboxWindow.Left = left + 5;
            MW.resistorToolboxWindow.Top = top + 75;
            // As an owned window it stays above the palette and is closed along with it, which
            // also runs the Closed delegate and clears the field.
            MW.resistorToolboxWindow.Owner = this;
            // Closing it by its own close box clears the field too, so one press reopens it.
            MW.resistorToolboxWindow.Closed += delegate { MW.resistorToolboxWindow = null; };
            // Show is modeless, so the palette and the main window stay usable while the toolbox
            // is open.
            MW.resistorToolboxWindow.Show();
            }
        else
            {
            // Close raises Closed, and its delegate nulls the field as well; setting it here too
            // leaves the next press certain to open a fresh window.
            MW.resistorToolboxWindow.Close();
            MW.resistorToolboxWindow = null;
            }
        }

    /// <summary>
    /// Unconditionally enabled, so the resistor command is never greyed out whatever the main
    /// window's state.
    /// </summary>
    public void ResistorToolboxEnabled_Handler( Object sender, CanExecuteRoutedEventArgs e )
        {
        e.CanExecute = true;
        }

    public void CapacitorToolboxCommandHandler( object sender, ExecutedRoutedEventArgs args )
        {
        MainWindow MW =  MainWindow.staticMainWindow;

        // Same toggle as the resistor handler; this window opens in the second column of the first
        // row, at (+43, +75).
        if( MW.capacitorToolboxWindow == null )
            {
            double left = this.Left;
            double top = this.Top;

            MW.capacitorToolboxWindow = new ToolboxCapacitor();
            MW.capacitorToolboxWindow.Left = left + 43;
            MW.capacitorToolboxWindow.Top = top + 75;
            MW.capacitorToolboxWindow.Owner = this;
            // Same field-clearing delegate as the resistor window, so a capacitor toolbox closed
            // by its own close box reopens with one press.
            MW.capacitorToolboxWindow.Closed += delegate { MW.capacitorToolboxWindow = null; };
            MW.capacitorToolboxWindow.Show();
            }
        else
            {
            MW.capacitorToolboxWindow.Close();
            MW.capacitorToolboxWindow = null;
            }
        }

    public void CapacitorToolboxEnabled_Handler( Object sender, CanExecuteRoutedEventArgs e )
        {
        e.CanExecute = true;
        }

    public void InductorToolboxCommandHandler( object sender, ExecutedRoutedEventArgs args )
        {
        MainWindow MW =  MainWindow.staticMainWindow;

        // Third column, first row: (+81, +75).
        if( MW.inductorToolboxWindow == null )
            {
            double left = this.Left;
            double top = this.Top;

            MW.inductorToolboxWindow = new ToolboxInductor();
            MW.inductorToolboxWindow.Left = left + 81;
            MW.inductorToolboxWindow.Top = top + 75;
            MW.inductorToolboxWindow.Owner = this;
            MW.inductorToolboxWindow.Closed += delegate { MW.inductorToolboxWindow = null; };
            MW.inductorToolboxWindow.Show();
            }
        else
            {
            MW.inductorToolboxWindow.Close();
            MW.inductorToolboxWindow = null;
            }
        }

    public void InductorToolboxEnabled_Handler( Object sender, CanExecuteRoutedEventArgs e )
        {
        e.CanExecute = true;
        }

    public void SourceToolboxCommandHandler( object sender, ExecutedRoutedEventArgs args )
        {
        MainWindow MW =  MainWindow.staticMainWindow;

        // Fourth column, first row: (+119, +75).
        if( MW.sourceToolboxWindow == null )
            {
            double left = this.Left;
            double top = this.Top;

            MW.sourceToolboxWindow = new ToolboxSource();
            MW.sourceToolboxWindow.Left = left + 119;
            MW.sourceToolboxWindow.Top = top + 75;
            MW.sourceToolboxWindow.Owner = this;
            MW.sourceToolboxWindow.Closed += delegate { MW.sourceToolboxWindow = null; };
            MW.sourceToolboxWindow.Show();
            }
        else
            {
            MW.sourceToolboxWindow.Close();
            MW.sourceToolboxWindow = null;
            }
        }

    public void SourceToolboxEnabled_Handler( Object sender, CanExecuteRoutedEventArgs e )
        {
        e.CanExecute = true;
        }

    public void DiodeToolboxCommandHandler( object sender, ExecutedRoutedEventArgs args )
        {
        MainWindow MW =  MainWindow.staticMainWindow;

        // First column, one row down: (+5, +100), 25 units below the resistor toolbox.
        if( MW.diodeToolboxWindow == null )
            {
            double left = this.Left;
            double top = this.Top;

            MW.diodeToolboxWindow = new ToolboxDiode();
            MW.diodeToolboxWindow.Left = left + 5;
            MW.diodeToolboxWindow.Top = top + 100;
            MW.diodeToolboxWindow.Owner = this;
            MW.diodeToolboxWindow.Closed += delegate { MW.diodeToolboxWindow = null; };
            MW.diodeToolboxWindow.Show();
            }
        else
            {
            MW.diodeToolboxWindow.Close();
            MW.diodeToolboxWindow = null;
            }
        }

    public void DiodeToolboxEnabled_Handler( Object sender, CanExecuteRoutedEventArgs e )
        {
        e.CanExecute = true;
        }

    public void TransistorToolboxCommandHandler( object sender, ExecutedRoutedEventArgs args )
        {
        MainWindow MW =  MainWindow.staticMainWindow;

        // (+43, +100), directly below the capacitor toolbox.
        if( MW.transistorToolboxWindow == null )
            {
            double left = this.Left;
            double top = this.Top;

            MW.transistorToolboxWindow = new ToolboxTransistor();
            MW.transistorToolboxWindow.Left = left + 43;
            MW.transistorToolboxWindow.Top = top + 100;
            MW.transistorToolboxWindow.Owner = this;
            MW.transistorToolboxWindow.Closed += delegate { MW.transistorToolboxWindow = null; };
            MW.transistorToolboxWindow.Show();
            }
        else
            {
            MW.transistorToolboxWindow.Close();
            MW.transistorToolboxWindow = null;
            }
        }

    public void TransistorToolboxEnabled_Handler( Object sender, CanExecuteRoutedEventArgs e )
        {
        e.CanExecute = true;
        }

    public void MiscellaneousToolboxCommandHandler( object sender, ExecutedRoutedEventArgs args )
        {
        MainWindow MW =  MainWindow.staticMainWindow;

        // (+119, +100), directly below the source toolbox in the fourth column.
        if( MW.miscellaneousToolboxWindow == null )
            {
            double left = this.Left;
            double top = this.Top;

            MW.miscellaneousToolboxWindow = new ToolboxMiscellaneous();
            MW.miscellaneousToolboxWindow.Left = left + 119;
            MW.miscellaneousToolboxWindow.Top = top + 100;
            MW.miscellaneousToolboxWindow.Owner = this;
            MW.miscellaneousToolboxWindow.Closed += delegate { MW.miscellaneousToolboxWindow = null; };
            MW.miscellaneousToolboxWindow.Show();
            }
        else
            {
            MW.miscellaneousToolboxWindow.Close();
            MW.miscellaneousToolboxWindow = null;
            }
        }

    public void MiscellaneousToolboxEnabled_Handler( Object sender, CanExecuteRoutedEventArgs e )
        {
        e.CanExecute = true;
        }

    public void GroundToolboxCommandHandler( object sender, ExecutedRoutedEventArgs args )
        {
        MainWindow MW =  MainWindow.staticMainWindow;

        // (+5, +125), first column of the bottom row.
        if( MW.groundToolboxWindow == null )
            {
            double left = this.Left;
            double top = this.Top;

            MW.groundToolboxWindow = new ToolboxGround();
            MW.groundToolboxWindow.Left = left + 5;
            MW.groundToolboxWindow.Top = top + 125;
            MW.groundToolboxWindow.Owner = this;
            MW.groundToolboxWindow.Closed += delegate { MW.groundToolboxWindow = null; };
            MW.groundToolboxWindow.Show();
            }
        else
            {
            MW.groundToolboxWindow.Close();
            MW.groundToolboxWindow = null;
            }
        }

    public void GroundToolboxEnabled_Handler( Object sender, CanExecuteRoutedEventArgs e )
        {
        e.CanExecute = true;
        }

    public void TerminalToolboxCommandHandler( object sender, ExecutedRoutedEventArgs args )
        {
        MainWindow MW =  MainWindow.staticMainWindow;

        // (+43, +125), second column of the bottom row.
        if( MW.terminalToolboxWindow == null )
            {
            double left = this.Left;
            double top = this.Top;

            MW.terminalToolboxWindow = new ToolboxTerminal();
            MW.terminalToolboxWindow.Left = left + 43;
            MW.terminalToolboxWindow.Top = top + 125;
            MW.terminalToolboxWindow.Owner = this;
            MW.terminalToolboxWindow.Closed += delegate { MW.terminalToolboxWindow = null; };
            MW.terminalToolboxWindow.Show();
            }
        else
            {
            MW.terminalToolboxWindow.Close();
            MW.terminalToolboxWindow = null;
            }
        }

    public void TerminalToolboxEnabled_Handler( Object sender, CanExecuteRoutedEventArgs e )
        {
        e.CanExecute = true;
        }

    public void SwitchToolboxCommandHandler( object sender, ExecutedRoutedEventArgs args )
        {
        MainWindow MW =  MainWindow.staticMainWindow;

        // (+81, +125), third column of the bottom row.
        if( MW.switchToolboxWindow == null )
            {
            double left = this.Left;
            double top = this.Top;

            MW.switchToolboxWindow = new ToolboxSwitch();
            MW.switchToolboxWindow.Left = left + 81;
            MW.switchToolboxWindow.Top = top + 125;
            MW.switchToolboxWindow.Owner = this;
            MW.switchToolboxWindow.Closed += delegate { MW.switchToolboxWindow = null; };
            MW.switchToolboxWindow.Show();
            }
        else
            {
            MW.switchToolboxWindow.Close();
            MW.switchToolboxWindow = null;
            }
        }

    public void SwitchToolboxEnabled_Handler( Object sender, CanExecuteRoutedEventArgs e )
        {
        e.CanExecute = true;
        }

    public void AudioToolboxCommandHandler( object sender, ExecutedRoutedEventArgs args )
        {
        MainWindow MW =  MainWindow.staticMainWindow;

        // (+119, +125), the last slot of the bottom row.
        if( MW.audioToolboxWindow == null )
            {
            double left = this.Left;
            double top = this.Top;

            MW.audioToolboxWindow = new ToolboxAudio();
            MW.audioToolboxWindow.Left = left + 119;
            MW.audioToolboxWindow.Top = top + 125;
            MW.audioToolboxWindow.Owner = this;
            MW.audioToolboxWindow.Closed += delegate { MW.audioToolboxWindow = null; };
            MW.audioToolboxWindow.Show();
            }
        else
            {
            MW.audioToolboxWindow.Close();
            MW.audioToolboxWindow = null;
            }
        }

    /// <summary>
    /// Like the other ten enable handlers, this sets CanExecute to true unconditionally, so every
    /// toolbox command bound here stays enabled.
    /// </summary>
    public void AudioToolboxEnabled_Handler( Object sender, CanExecuteRoutedEventArgs e )
        {
        e.CanExecute = true;
        }
    }
}
