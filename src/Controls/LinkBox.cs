/*
 * A ComboBox whose template edits its text in a RichTextBox. The editor starts with the selected
 * item's text, and every edit copies the plain text into Text. The add button opens a modal Picker
 * over the same ItemsSource and, on OK, moves the picker's content to the end of the editor after
 * a "; " separator. The clear button empties the editor.
 */
using System.Windows;
using System.Windows.Controls;
using System;
using System.Windows.Documents;

namespace Zalbevia.Rave.Controls
{
    public class LinkBox : ComboBox
    {
        static LinkBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(LinkBox),
                new FrameworkPropertyMetadata(typeof(LinkBox)));
        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            var richTextBox = GetTemplateChild("PART_RichTextBox") as RichTextBox;
            if (richTextBox != null)
            {
                richTextBox.Loaded += this.OnRTBLoaded;
                richTextBox.TextChanged += this.OnRTBChanged;
            }
            var addButton = GetTemplateChild("PART_AddButton") as Button;
            if (addButton != null)
            {
                addButton.Click += this.OnAddButtonClick;
            }
            var clearButton = GetTemplateChild("PART_ClearButton") as Button;
            if (clearButton != null)
            {
                clearButton.Click += this.OnClearButtonClick;
            }
        }

        private void OnRTBLoaded(object sender, RoutedEventArgs e)
        {
            var richTextBox = sender as RichTextBox;
            // With a selection, the editor shows the item's ToString as plain text; without one,
            // the document is emptied.
            if (SelectedItem != null)
            {
                var range = new TextRange(richTextBox.Document.ContentStart, richTextBox.Document.ContentEnd);
                range.Text = SelectedItem.ToString();
            }
            else
            {
                richTextBox.Document.Blocks.Clear();
            }
            richTextBox.Document.PagePadding = new Thickness(2, 0, 2, 0);
        }
        private void OnRTBChanged(object sender, TextChangedEventArgs e)
        {
            var richTextBox = sender as RichTextBox;
            var range = new TextRange(richTextBox.Document.ContentStart, richTextBox.Document.ContentEnd);
            // Keeps the ComboBox Text in step with the editor on every change, including the
            // changes made by the add and clear buttons.
            Text = range.Text;
        }

        private void OnAddButtonClick(object sender, RoutedEventArgs e)
        {
            var picker = new Picker();
            picker.Owner = Window.GetWindow(sender as DependencyObject);
            picker.ObjectList.ItemsSource = ItemsSource;
            picker.ShowDialog();

            // DialogResult is null when the picker is closed without OK, which counts as a cancel.
            if (picker.DialogResult ?? false)
            {
                var richTextBox = GetTemplateChild("PART_RichTextBox") as RichTextBox;

                // The separator is added only if the editor already holds text, so the first link
                // gets none.
                AppendDelimiter(richTextBox.Document);
                // Wraps the picker's whole content in a span, takes it out of the picker's
                // document, then moves it to the end of this editor with a separator before it.
                var run = new Span(picker.SelectLinkBox.Document.ContentStart, picker.SelectLinkBox.Document.ContentEnd);
                run.SiblingInlines.Remove(run);
                new Span(run, richTextBox.Document.ContentEnd);
            }
        }
        
        private void OnClearButtonClick(object sender, RoutedEventArgs e)
        {
            var richTextBox = GetTemplateChild("PART_RichTextBox") as RichTextBox;
            richTextBox.Document.Blocks.Clear();
        }

        /// <summary>
        /// Appends "; " at the end of the document only if it already holds text: an empty document
        /// stays empty, while "A" becomes "A; ". Picker uses it too.
        /// </summary>
        public static void AppendDelimiter(FlowDocument document)
        {
            var range = new TextRange(document.ContentStart, document.ContentEnd);
            if (!range.IsEmpty)
                new Run("; ", document.ContentEnd);
        }
    }
}
