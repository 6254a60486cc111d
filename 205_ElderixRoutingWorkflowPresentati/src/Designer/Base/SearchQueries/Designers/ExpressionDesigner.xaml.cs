/*
 * Editor for a search expression: a header area shows the expression through its own
 * EditorTemplate, and an items host lists its atoms, each rendered with that atom's
 * EditorTemplate. Setting DataSource wires up both parts; ChildPanelTemplate swaps the panel that
 * lays out the atoms.
 */
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Clipboard = System.Windows.Clipboard;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.SearchQueries.Designers
{
  /// <summary>
  /// Interaction logic for ExpressionDesigner.xaml
  /// </summary>
  public partial class ExpressionDesigner : UserControl
  {
    public static DependencyProperty DataSourceProperty = DependencyProperty.Register
    (
      "DataSource", typeof(ISearchExpression), typeof(ExpressionDesigner), new PropertyMetadata(OnDataSourcePropertyChanged)
    );

    public static DependencyProperty ChildPanelTemplateProperty = DependencyProperty.Register
    (
      "ChildPanelTemplate", typeof(ItemsPanelTemplate), typeof(ExpressionDesigner), new PropertyMetadata(OnChildPanelTemplatePropertyChanged)
    );

    public class AtomTemplateSelector : DataTemplateSelector
    {
      public AtomTemplateSelector()
        : base()
      {

      }

      /// <summary>
      /// Each ISearchAtom supplies its own editor template; other items fall back to the default
      /// selection.
      /// </summary>
      public override DataTemplate SelectTemplate(object item, DependencyObject container)
      {
        if (item is ISearchAtom)
          return (item as ISearchAtom).EditorTemplate;
        else
          return base.SelectTemplate(item, container);
      }
    }

    public ISearchExpression DataSource
    {
      get { return GetValue(DataSourceProperty) as ISearchExpression; }
      set { SetValue(DataSourceProperty, value); }
    }

    public ItemsPanelTemplate ChildPanelTemplate
    {
      get { return GetValue(ChildPanelTemplateProperty) as ItemsPanelTemplate; }
      set { SetValue(ChildPanelTemplateProperty, value); }
    }

    public ExpressionDesigner()
    {
      InitializeComponent();
      // Installed once, so every atom the host shows gets its own EditorTemplate.
      this.ChildEditorHost.ItemTemplateSelector = new AtomTemplateSelector();
    }

    /// <summary>
    /// Runs on every DataSource change: the header shows the expression itself with its
    /// EditorTemplate, and the host is pointed at SearchAtoms, so atoms added to that observable
    /// collection appear without resetting DataSource.
    /// </summary>
    private static void OnDataSourcePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
      (sender as ExpressionDesigner).ExpressionEditor.ContentTemplate = (sender as ExpressionDesigner).DataSource.EditorTemplate;
      (sender as ExpressionDesigner).ExpressionEditor.Content = (sender as ExpressionDesigner).DataSource;
      (sender as ExpressionDesigner).ChildEditorHost.ItemsSource = (sender as ExpressionDesigner).DataSource.SearchAtoms;
    }

    /// <summary>
    /// Replaces only the panel used to lay out atoms; the atoms themselves are unchanged.
    /// </summary>
    private static void OnChildPanelTemplatePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
      (sender as ExpressionDesigner).ChildEditorHost.ItemsPanel = (sender as ExpressionDesigner).ChildPanelTemplate;
    }
  }
}
