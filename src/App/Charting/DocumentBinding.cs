/*
 * Declares an attached FlowDocument property named Document that any DependencyObject can carry;
 * GetDocument and SetDocument are the static accessors XAML uses to read and set it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace App.Charting
{
    public sealed class DocumentBinding : DependencyObject
    {
        /// <summary>
        /// The property is one-way by default, and its change callback is empty, so setting it only
        /// stores the document and pushes nothing into the element.
        /// </summary>
        public static readonly DependencyProperty DocumentProperty = DependencyProperty.RegisterAttached("Document", typeof(FlowDocument), typeof(DocumentBinding), new FrameworkPropertyMetadata()
        {
            BindsTwoWayByDefault = false,
            PropertyChangedCallback = (obj, e) =>
            {

            }
        }
        );

        public static FlowDocument GetDocument(DependencyObject obj)
        {
            return (FlowDocument)obj.GetValue(DocumentProperty);
        }

        public static void SetDocument(DependencyObject obj, FlowDocument value)
        {
            obj.SetValue(DocumentProperty, value);
        }
    }
}
