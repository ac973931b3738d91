using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace VideoDownloader
{
    /// <summary>
    /// Provides opportunity to easy drag&amp;drop your borderless forms.
    /// </summary>
    public static class FormMover
    {
        /// <summary>
        /// WM_NCLBUTTONDOWN with HT_CAPTION makes Windows treat the press as a click on the title
        /// bar, so the system's own drag loop moves the window.
        /// </summary>
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int HT_CAPTION = 0x2;
        
        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        
        [DllImport("user32.dll")]
        private static extern bool ReleaseCapture();
        
        /// <summary>
        ///Gets all control on the form of particular types.
        ///Panel,Label,PictureBox
        /// </summary>
        /// <returns>List of controls that added in Main control.</returns>
        private static List<Control> GetAllControls(Control main)
        {
            List<Control> controls = new List<Control>();
            
            GetControls(main, controls);
            
            return controls;
        }
        
        public static void Move(Control Main)
        {
            // Capture is released first; otherwise the control that got the mouse-down keeps the
            // mouse and the caption drag does not start.
            ReleaseCapture();
            SendMessage(Main.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
        }
        
        /// <summary>
        /// Goes deep in controls and gets the controls of the expected type.
        /// </summary>
        private static void GetControls(Control parent, List<Control> controls)
        {
            foreach (Control control in parent.Controls)
            {
                // Only panels, labels and pictures are collected, and only their children are
                // searched, so controls inside any other container are never reached.
                if (control is System.Windows.Forms.Panel ||
                    control is System.Windows.Forms.Label || control is PictureBox)
                {
                    controls.Add(control);
                    if (control.HasChildren)
                    {
                        GetControls(control, controls);
                    }
                }
            }
        }
        
        /// <summary>
        ///Method to attach particular event to all needed controls.
        /// Calls GetAllControls method.
        /// </summary>
        /// <param name="Event">Code that will execute when special event rises.</param>
        public static void AddEventToAllControls(Control Main, MouseEventHandler Event)
        {
            List<Control> Controls = GetAllControls(Main);
            // Calling this twice attaches the handler twice to each control.
            foreach (Control control in Controls)
            {
                control.MouseDown += Event;
            }
        }
    }
}
