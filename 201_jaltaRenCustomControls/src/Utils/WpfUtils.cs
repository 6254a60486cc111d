namespace jaltaRen.CustomControls.Utils {

  using System;
  using System.ComponentModel;
  using System.Linq;
  using System.Reflection;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Controls.Primitives;


  /// <summary>
  /// Extension and static utility methods for WPF UI elements and components.
  /// </summary>
  public static class WpfUtils {

    /// <summary>
    /// Convience method for determining if a property has an error.
    /// </summary>
    /// <param name="aErrorInfo"></param>
    /// <param name="aChangedPropertyName"></param>
    /// <param name="aTargetPropertyName"></param>
    /// <param name="aHasErrorFunc"></param>
    /// <returns></returns>
    public static bool PropertyHasError(this IDataErrorInfo aErrorInfo, string aChangedPropertyName, string aTargetPropertyName, Func<bool> aHasErrorFunc) {

      // A null or empty changed name is treated as "all properties changed", so the check runs.
      // aHasErrorFunc is only invoked when the names match or the name is empty.
      return (string.IsNullOrEmpty(aChangedPropertyName) || aChangedPropertyName == aTargetPropertyName) && aHasErrorFunc.Invoke();

    }


    /// <summary>
    /// Ends all editing cells in a WPF DataGrid control.
    /// </summary>
    /// <param name="aGrid">The grid in which to end edit cells.</param>
    public static void EndAllCellEdits(this DataGrid aGrid) {

      // ItemsSource must not be null, because Cast throws on null. Only rows with a generated
      // container are visited; items without one give null and are skipped.
      foreach(DataGridCellsPresenter cellsPresenter in aGrid.ItemsSource.Cast<object>().
          Select<object, DataGridRow>(aItem => aGrid.ItemContainerGenerator.ContainerFromItem(aItem) as DataGridRow).
          Where(aRow => aRow != null).
          Select<DataGridRow, DataGridCellsPresenter>(aRow => aRow.FindChild<DataGridCellsPresenter>())) {

        // Cells are looked up by column index, one container per column.
        for (int i = 0; i < aGrid.Columns.Count; i++) {
          DataGridCell cell = (DataGridCell)cellsPresenter.ItemContainerGenerator.ContainerFromIndex(i);

          cell.IsEditing = false;

        }

      }

    }


    /// <summary>
    /// Finds the first descendant of the given type in the visual tree, depth first.
    /// </summary>
    /// <param name="aParent">The element whose descendants are searched.</param>
    /// <returns>The first descendant of type T, or null when there is none.</returns>
    public static T FindChild<T>(this DependencyObject aParent) where T : DependencyObject {
      for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(aParent); i++) {
        DependencyObject child = System.Windows.Media.VisualTreeHelper.GetChild(aParent, i);
        T found = child as T ?? child.FindChild<T>();
        if (found != null) {
          return found;
        }
      }
      return null;
    }


    /// <summary>
    /// Creates a resource Uri
    /// </summary>
    /// <param name="aAssembly">The assembly containing the resource.</param>
    /// <param name="aResourcePath">The relative path to the resource.</param>
    /// <returns>A resource Uri.</returns>
    public static Uri CreateResourceUri(this Assembly aAssembly, string aResourcePath) {
      return new Uri(string.Format("pack://application:,,,/{0};component/{1}", aAssembly.GetName().Name, aResourcePath));
    }

    /// <summary>
    /// Creates a stack panel to display text in a warning tool tip.
    /// </summary>
    /// <param name="header">The text to be displayed in the tooltip.</param>
    /// <param name="body">The text to be displayed in the tooltip.</param>
    /// <returns></returns>
    public static StackPanel CreateErrorToolTip(string header, string body) {
      // Needs Application.Current to be set. A missing resource key makes the 'as' cast give null,
      // so the TextBlock keeps its default style.
      return new StackPanel {
        Children = {
            new TextBlock {
              Text = header,
              Style = Application.Current.Resources["TooltipHeaderStyle"] as Style
            },
            new TextBlock {
              Text = body,
              Style = Application.Current.Resources["TooltipErrorBodyStyle"] as Style
            }
          }
      };
    }
  }
}
