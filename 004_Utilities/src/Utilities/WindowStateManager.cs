using System;
using System.Windows;


namespace Utilities
{
    /// <summary>
    /// Provides support for preserving and restoring window
    /// position and state.
    /// </summary>
    public class WindowStateManager
    {
        /// <summary>
        /// Informs a <see cref="WindowStateManager"/> instance which
        /// <see cref="WindowStateInfo"/> it should manage.
        /// </summary>
        /// <param name="windowStateInfo">Window state info.</param>
        /// <param name="ownerWindow">Owning window.</param>
        public WindowStateManager(WindowStateInfo windowStateInfo, Window ownerWindow)
        {
            // is there any state information to manage?
            if (windowStateInfo == null)
            {
                throw new ArgumentNullException( "windowStateInfo" );
            }

            if (ownerWindow == null)
            {
                throw new ArgumentNullException( "ownerWindow" );
            }

            // remember the info we are managing
            this.windowStateInfo = windowStateInfo;

            // remember the owning window
            this.ownerWindow = ownerWindow;

            // subscribe to the window location and size change events
            ownerWindow.LocationChanged += new EventHandler(LocationChanged);
            // Subscribed before restoreWindowState runs, so the handlers are live while the
            // restore assigns position and size.
            ownerWindow.SizeChanged += new SizeChangedEventHandler(SizeChanged);

            // restore the window to this position and state
            restoreWindowState();
        }

        /// <summary>
        /// Gets or sets the window state information managed by this instance.
        /// </summary>
        public WindowStateInfo WindowStateInfo
        {
            get 
            { 
                return windowStateInfo; 
            }
            set 
            { 
                windowStateInfo = value; 
            }
        }

        /// <summary>
        /// The window that the window state manager is managing.  
        /// </summary>
        public Window OwnerForm
        {
            get 
            { 
                return ownerWindow; 
            }
            set 
            { 
                ownerWindow = value; 
            }
        }

        /// <summary>
        /// Restores the state of the window by positioning
        /// it accordingly based on the specified window state information.
        /// </summary>
        private void restoreWindowState()
        {
            // have we been initialized?
	        if( windowStateInfo.Width == 0 && windowStateInfo.Height == 0 )
	        {
		        // Width and Height both zero mean no state was ever saved, so the window keeps its
		        // own layout.
		        return;
	        }

            // Example: with a work area 1920 wide, a saved Left of 2000 is clamped to 1870, so the
            // window's left edge stays at least 50 units inside the work area.
            double roomAtOrigin = 50;   // keep part of the window on the desktop

            // restore the window size
	        if( windowStateInfo.Width < ownerWindow.MinWidth )
                windowStateInfo.Width = ownerWindow.MinWidth;
	        // MaxWidth and MaxHeight default to infinity in WPF, so these upper clamps only act
	        // when the window sets them.
	        if( windowStateInfo.Width > ownerWindow.MaxWidth )
                windowStateInfo.Width = ownerWindow.MaxWidth;
	        if( windowStateInfo.Height < ownerWindow.MinHeight )
                windowStateInfo.Height = ownerWindow.MinHeight;
	        if( windowStateInfo.Height > ownerWindow.MaxHeight )
                windowStateInfo.Height = ownerWindow.MaxHeight;

            // restore the window position
            if (windowStateInfo.Left < 0) windowStateInfo.Left = 0;
            if (windowStateInfo.Left > SystemParameters.WorkArea.Width - roomAtOrigin) 
                windowStateInfo.Left = SystemParameters.WorkArea.Width - roomAtOrigin;
            if (windowStateInfo.Top < 0) windowStateInfo.Top = 0;
            if (windowStateInfo.Top > SystemParameters.WorkArea.Height - roomAtOrigin) 
                windowStateInfo.Top = SystemParameters.WorkArea.Height - roomAtOrigin;
            // The clamped values were also written back into windowStateInfo above, so the saved
            // state is corrected as well.
            double left = windowStateInfo.Left;
            double top = windowStateInfo.Top;
            double width = windowStateInfo.Width;
            double height = windowStateInfo.Height;
            ownerWindow.Left = left;
            ownerWindow.Top = top;
            ownerWindow.Width = width;
            ownerWindow.Height = height;

            //restore the window state      
            if (windowStateInfo.State == WindowState.Normal || windowStateInfo.State == WindowState.Maximized)
	        {
		        // A saved Minimized state is not restored; the window opens in its own default
		        // state.
		        ownerWindow.WindowState = windowStateInfo.State;
	        }		
        }
        
        /// <summary>
        /// Informs this instance that the LocationChanged event has been raised.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void LocationChanged(object sender, EventArgs e)
        {
            // Position is only recorded in Normal state, so after maximizing, the last normal
            // position stays saved.
            if (ownerWindow.WindowState == WindowState.Normal)
            {
                // remember the window position
                windowStateInfo.Left = ownerWindow.Left;
                windowStateInfo.Top = ownerWindow.Top;
            }
        }

        /// <summary>
        /// Informs this instance that the SizeChanged event has been raised.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        void SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Size follows the same Normal-only rule as position. The state itself is saved on
            // every size change, including Maximized and Minimized.
            if (ownerWindow.WindowState == WindowState.Normal)
            {
                // remember the window size
                windowStateInfo.Width = ownerWindow.Width;
                windowStateInfo.Height = ownerWindow.Height;
            }

            // save the window state
            windowStateInfo.State = ownerWindow.WindowState;
        }

        private WindowStateInfo windowStateInfo;
        private Window ownerWindow;               
    }
}
