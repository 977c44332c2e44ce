/*
 * Renders Markdown notes into a FlowDocument and opens links from them. Whenever the view model
 * reports a new interaction, its Markdown is turned into XAML text by Markdig.Wpf, parsed with a
 * schema context that can resolve Markdig.Wpf types, and shown in Viewer. Hyperlink clicks reach
 * OpenHyperlink through the command binding in the XAML, which starts only web and mail links.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Xaml;
using Markdig;
using Markdig.Wpf;
using taldario.PDFCreator.Setup.GUI.ViewModels;
using Markdown = Markdig.Wpf.Markdown;
using XamlReader = System.Windows.Markup.XamlReader;

namespace taldario.PDFCreator.Setup.GUI.Views
{
    /// <summary>
    /// Interaction logic for MarkdownView.xaml
    /// </summary>
    public partial class MarkdownView : UserControl
    {
        public MarkdownView(MarkdownViewModel viewModel)
        {
            DataContext = viewModel;
            // Re-renders on every change, building a fresh pipeline each time.
            viewModel.InteractionChanged += (sender, args) =>
            {
                var xaml = Markdown.ToXaml(viewModel.Interaction.Markdown, BuildPipeline());
                // XamlXmlReader reads from a stream, so the XAML string is encoded to UTF-8 bytes
                // first.
                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
                {
                    // The generated XAML names clr-namespace:Markdig.Wpf without an assembly,
                    // which the custom context below resolves.
                    using (var xamlReader = new XamlXmlReader(stream, new MarkdigXamlSchemaContext()))
                    {
                        var flowDocument = XamlReader.Load(xamlReader) as FlowDocument;
                        // If the root is not a FlowDocument the cast gives null and the previous
                        // document stays on screen.
                        if (flowDocument != null)
                            Viewer.Document = flowDocument;
                    }
                }
            };
            InitializeComponent();
        }

        private static MarkdownPipeline BuildPipeline()
        {
            // Add supported extensions
            var builder = new MarkdownPipelineBuilder().UseSupportedExtensions();
            return builder.Build();
        }

        private void OpenHyperlink(object sender, ExecutedRoutedEventArgs e)
        {
            var prefixes = new[] { "http://", "https://", "mailto:" };
            try
            {
                // A null parameter throws here, and that, like any failure of Process.Start, is
                // swallowed by the catch.
                var url = e.Parameter.ToString();
                if (prefixes.All(s => !url.StartsWith(s)))
                    return;

                System.Diagnostics.Process.Start(e.Parameter.ToString());
            }
            catch
            {
                //Meh, no link here..
            }
        }

        private void CloseButton_OnLoaded(object sender, RoutedEventArgs e)
        {
            FocusManager.SetFocusedElement(this, CloseButton);
            Keyboard.Focus(CloseButton);
        }

        /// <summary>
        ///     Maps the Markdig.Wpf namespace to the loaded Markdig.Wpf assembly.
        /// </summary>
        private class MarkdigXamlSchemaContext : XamlSchemaContext
        {
            /// <summary>
            /// Adds the full name of the assembly holding Markdig.Wpf's Styles type, so types in
            /// that namespace can be found; other namespaces use the default lookup.
            /// </summary>
            public override bool TryGetCompatibleXamlNamespace(string xamlNamespace, out string compatibleNamespace)
            {
                if (xamlNamespace.Equals("clr-namespace:Markdig.Wpf", StringComparison.Ordinal))
                {
                    compatibleNamespace = "clr-namespace:Markdig.Wpf;assembly=" +
                                          Assembly.GetAssembly(typeof(Styles)).FullName;
                    return true;
                }

                return base.TryGetCompatibleXamlNamespace(xamlNamespace, out compatibleNamespace);
            }
        }
    }
}
