/*
 * Holds a window's left, top, width, height and WindowState as plain settable values, without
 * validation or any link to a live Window.
 */
using System.Windows;


namespace Utilities
{
    public class WindowStateInfo
    {
        private double left;
        private double top;
        private double width;
        private double height;
        private WindowState state;


        /// <summary>
        /// Only the state is set here, to Normal. The four doubles start at 0 until a caller sets
        /// them.
        /// </summary>
        public WindowStateInfo()
        {
            state = WindowState.Normal;
        }

        public double Left
        {
            get
            {
                return left;
            }

            set
            {
                left = value;
            }
        }
        
        public double Top
        {
            get
            {
                return top;
            }

            set
            {
                top = value;
            }
        }
        
        public double Width
        {
            get
            {
                return width;
            }

            set
            {
                width = value;
            }
        }
        
        public double Height
        {
            get
            {
                return height;
            }

            set
            {
                height = value;
            }
        }
        
        public WindowState State
        {
            get
            {
                return state;
            }

            set
            { 
                state = value;
            }
        }

    }
}
