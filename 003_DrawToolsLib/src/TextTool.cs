/*
 * Provides the tool that places text labels and edits them in place. A mouse press creates a
 * GraphicsText holding the default string at the click point, using the canvas base object's font,
 * colours and scale. On release, if the newest canvas object is a label, a WPF TextBox is laid
 * over it, sized and positioned to match the rendered text. Key and focus events end the edit
 * through the canvas's FinishTextEdit, and Escape first puts back the text the edit started from.
 */
namespace DrawToolsLib
{
    using DrawToolsLib;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using DrawToolsLib.Properties;

    internal class TextTool : DrawApp.FillableTool
    {
        private System.Windows.Controls.TextBox textBox;
        private string oldText;
        private DrawToolsLib.GraphicsText editedText;
        private DrawToolsLib.DrawingCanvas canvas;

        public System.Windows.Controls.TextBox EditTextBox
        {
            get
            {
                return this.textBox;
            }
            set
            {
                this.textBox = value;
            }
        }

        public TextTool(DrawToolsLib.DrawingCanvas drawingCanvas)
        {
            this.canvas = drawingCanvas;
            // The cursor is read from the bytes of the embedded Text resource.
            MemoryStream stream = new MemoryStream(Resources.Text);
            base.ToolCursor = new System.Windows.Input.Cursor(stream);
        }

        public override void OnMouseDown(DrawToolsLib.DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            System.Windows.Point positionVal = e.GetPosition(drawingCanvas);
            DrawToolsLib.TBaseObject currentObjectVal = drawingCanvas.BaseObject;
            // Takes font reference, colours and scale from the canvas base object; only the angle
            // uses the default.
            DrawToolsLib.GraphicsText text = new DrawToolsLib.GraphicsText(DrawToolsLib.TBasicObjectId.AllocateObjectId(), DrawToolsLib.Definitions.defaultGraphicsTextString, positionVal, currentObjectVal.CurrentFontStoreRef, currentObjectVal.ForegroundColor, currentObjectVal.BackgroundColor, DrawToolsLib.Definitions.defaultRotationAngle, currentObjectVal.ActualScale);
            DrawToolsLib.ToolObject.AddNewObject(drawingCanvas, text);
        }

        public override void OnMouseUp(DrawToolsLib.DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
        {
            // The new label is not put in the history here: the canvas does that when the edit
            // ends (FinishTextEdit), or drops the label if it is left empty.
            DrawToolsLib.ToolObject.OnMouseUpCommonOps(drawingCanvas);
            // Depends on the label just added by OnMouseDown being the last object in the canvas.
            DrawToolsLib.GraphicsText text = drawingCanvas[drawingCanvas.Count - 1] as DrawToolsLib.GraphicsText;
            if (text != null)
                drawingCanvas.inPlaceEdit.CreateTextBox(text);
        }

        // Opens the in-place text box over a new label on this tool's canvas. The empty old text
        // marks the label as new.
        internal void CreateTextBox(DrawToolsLib.GraphicsText text)
        {
            this.editedText = text;
            this.oldText = string.Empty;
            // Creates a new TextBox on every call. It starts with the label's text, and SelectAll
            // below makes the first keystroke replace it.
            this.textBox = new System.Windows.Controls.TextBox();
            this.textBox.Text = text.Text;
            // The box is sized only when the label can be formatted; otherwise it keeps the
            // TextBox default size.
            if (text.LazyFormattedText != null)
            {
                this.textBox.Width = text.LazyFormattedText.Width;
                this.textBox.Height = text.LazyFormattedText.Height;
                this.textBox.FontFamily = text.FontStoreRef.FontTypeface.FontFamily;
                // Uses the same conversion as GraphicsText, 96/72 pixels per point, so the glyphs
                // in the box match the label.
                this.textBox.FontSize = text.FontStoreRef.PointSize * 96.0 / 72;
            }
            System.Windows.Controls.Canvas.SetLeft(this.textBox, text.Anchor.X);
            System.Windows.Controls.Canvas.SetTop(this.textBox, text.Anchor.Y);
            this.textBox.Loaded += new RoutedEventHandler(this.TextBox_Loaded);
            this.textBox.PreviewKeyDown += new KeyEventHandler(this.TextBox_PreviewKeyDown);
            this.textBox.LostFocus += new RoutedEventHandler(this.TextBox_LostFocus);
            this.textBox.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.TextBox_LostKeyboardFocus);
            this.canvas.Children.Add(this.textBox);
            this.textBox.SelectAll();
            this.textBox.Focus();
        }

        /// <summary>
        /// Once loaded, the template has been applied and its inner padding can be measured. The
        /// box moves up and left by that padding and grows by twice it, which puts its text over
        /// the label. Example: padding (5,3), anchor (100,50) and width 60 give a box at (95,47)
        /// that is 70 wide.
        /// </summary>
        private void TextBox_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            double left;
            double top;
            GetTextBoxPadding(this.textBox, out left, out top);
            System.Windows.Controls.Canvas.SetLeft(this.textBox, System.Windows.Controls.Canvas.GetLeft(this.textBox) - left);
            System.Windows.Controls.Canvas.SetTop(this.textBox, System.Windows.Controls.Canvas.GetTop(this.textBox) - top);
            this.textBox.Width += left + left;
            this.textBox.Height += top + top;
        }

        private static void GetTextBoxPadding(System.Windows.Controls.TextBox box, out double left, out double top)
        {
            // Fallback padding, kept when the lookup below throws one of the caught exceptions.
            left = 5.0;
            top = 3.0;
            try
            {
                ContentControl content = (ContentControl) box.Template.FindName("PART_ContentHost", box);
                // The origin of the content host's visual, in box coordinates, gives the inset of
                // the text inside the box.
                GeneralTransform transform = ((Visual) content.Content).TransformToAncestor(box);
                System.Windows.Point point = transform.Transform(new System.Windows.Point(0.0, 0.0));
                left = point.X;
                top = point.Y;
            }
            catch (ArgumentException exception)
            {
                Trace.WriteLine("Error:" + exception.Message);
            }
            catch (InvalidOperationException exception2)
            {
                Trace.WriteLine("Error:" + exception2.Message);
            }
        }

        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool flag = e.Key != Key.Escape;
            if (!flag)
            {
                // For a label this tool has just created, oldText is empty, so Escape clears the
                // box before the edit is finished.
                this.textBox.Text = this.oldText;
                this.canvas.FinishTextEdit(this.editedText);
                e.Handled = true;
            }
            else
            {
                // Enter with no modifier finishes the edit; Enter with Shift or another modifier
                // reaches the box unhandled.
                flag = e.Key != Key.Return || (Keyboard.Modifiers != ModifierKeys.None);
                if (!flag)
                {
                    this.canvas.FinishTextEdit(this.editedText);
                    e.Handled = true;
                }
            }
        }

        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Losing focus, or keyboard focus below, ends the edit through the same FinishTextEdit
            // call that Enter uses.
            this.canvas.FinishTextEdit(this.editedText);
        }

        private void TextBox_LostKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            this.canvas.FinishTextEdit(this.editedText);
        }

        /// <summary>
        /// The text the edit started from; it is empty after CreateTextBox.
        /// </summary>
        public string OldText
        {
            get
            {
                return this.oldText;
            }
        }
    }
}
