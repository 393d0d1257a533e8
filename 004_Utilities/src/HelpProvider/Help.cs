/*
 * Attaches a help file name and an optional keyword to elements and opens that help when the Help
 * command fires. Any first use of the class, such as setting one of its attached properties, runs
 * the static constructor, which registers a single class-wide Help binding for FrameworkElement.
 * The file is found by walking up the visual tree, so a file set on a container covers its
 * children. The keyword is read only from the element where the command started.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace HelpProvider
{
    public static class Help
    {
        public static readonly DependencyProperty FilenameProperty =
          DependencyProperty.RegisterAttached("Filename",
            typeof(string), typeof(Help));
        public static string GetFilename(DependencyObject d)
        {
            return (string)d.GetValue(FilenameProperty);
        }
        public static void SetFilename(DependencyObject d, string value)
        {
            d.SetValue(FilenameProperty, value);
        }

        public static readonly DependencyProperty KeywordProperty =
          DependencyProperty.RegisterAttached("Keyword",
            typeof(string), typeof(Help));
        public static string GetKeyword(DependencyObject d)
        {
            return (string)d.GetValue(KeywordProperty);
        }
        public static void SetKeyword(DependencyObject d, string value)
        {
            d.SetValue(KeywordProperty, value);
        }

        static Help()
        {
            // Register the Help CommandBinding for every FrameworkElement
            CommandManager.RegisterClassCommandBinding(
              typeof(FrameworkElement),
              new CommandBinding(
                ApplicationCommands.Help,
                HelpCommand_Executed,
                HelpCommand_CanExecute));
        }

        private static void HelpCommand_CanExecute(object sender,
          CanExecuteRoutedEventArgs e)
        {
            FrameworkElement element = sender as FrameworkElement;

            if (element != null)
            {
                // Help is enabled only when a non-empty file is found on sender or one of its
                // ancestors; otherwise CanExecute keeps its default of false.
                string filename = GetFileName(element);
                if (!string.IsNullOrEmpty(filename))
                    e.CanExecute = true;
            }
        }

        private static void HelpCommand_Executed(object sender,
          ExecutedRoutedEventArgs e)
        {
            DependencyObject originalSource =
              e.OriginalSource as DependencyObject;

            // Resolution starts from the element where the command originated; if no file turns up
            // anywhere above it, nothing opens.
            string filePath = GetFileName(originalSource);
            if (string.IsNullOrEmpty(filePath))
                return;

            string keyWord = GetKeyword(originalSource);
            if (!string.IsNullOrEmpty(keyWord))
            {
                System.Windows.Forms.Help.ShowHelp(null, filePath, keyWord);
            }
            else
            {
                System.Windows.Forms.Help.ShowHelp(null, filePath);
            }
        }

        static string GetFileName(DependencyObject reference)
        {
            if (reference != null)
            {
                string filename = GetFilename(reference);
                if (!string.IsNullOrEmpty(filename))
                    return filename;

                // Example: a TextBox with no Filename inside a Grid whose Filename is "app.chm"
                // recurses to the Grid and returns "app.chm"; past the root the parent is null and
                // the result is null.
                return GetFileName(VisualTreeHelper.GetParent(reference));
            }

            return null;
        }
    }
}
