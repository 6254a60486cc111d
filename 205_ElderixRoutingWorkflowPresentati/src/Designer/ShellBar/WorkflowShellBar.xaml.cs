/*
 * A toolbar control for the workflow designer with zoom controls, a minimap toggle, a pan-mode
 * toggle and a panel of popup menus. Assigning Context subscribes three callbacks to the editing
 * context: the DesignerView service, the WorkflowShellProvider service and the WorkflowTheme item.
 * Each callback wires its part of the bar once that service or item becomes available. The zoom
 * slider works in steps 1 to 9, and each step maps to a designer zoom factor. ZoomTo turns a
 * slider step into repeated designer zoom commands and updates the percentage text. Assigning
 * ThemeContext reapplies the theme icons into the control's resources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Shapes;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using System.Activities.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.Theme;


namespace Elderix.Routing.Workflow.Presentation.Designer.ShellBar
{
    /// <summary>
    /// Interaction logic for WorkflowShellBar.xaml
    /// </summary>
    public partial class WorkflowShellBar : UserControl, IThemedObject
    {
        /// <summary>
        /// When Context changes, OnContextPropertyChanged moves the three subscriptions from the
        /// old context to the new one.
        /// </summary>
        public static DependencyProperty ContextProperty = DependencyProperty.Register("Context", typeof(EditingContext), typeof(WorkflowShellBar), new PropertyMetadata(new PropertyChangedCallback(OnContextPropertyChanged)));
        public static DependencyProperty ThemeContextProperty = DependencyProperty.Register("ThemeContext", typeof(ThemeContext), typeof(WorkflowShellBar), new PropertyMetadata(new PropertyChangedCallback(OnThemeContextPropertyChanged)));
        /// <summary>
        /// ZoomTo writes bare numbers such as "150" from ZoomMapDisplay here, and the TextBlock
        /// binding in the constructor adds the percent sign.
        /// </summary>
        public static DependencyProperty ZoomPercentageProperty = DependencyProperty.Register("ZoomPercentage", typeof(string), typeof(WorkflowShellBar), new PropertyMetadata("100%"));

        public EditingContext Context
        {
            get { return (EditingContext)this.GetValue(ContextProperty); }
            set { this.SetValue(ContextProperty, value); }
        }

        public string ZoomPercentage
        {
            get { return this.GetValue(ZoomPercentageProperty) as string; }
            set { this.SetValue(ZoomPercentageProperty, value); }
        }

        public WorkflowShellBar()
        {
            InitializeComponent();
            MiniMapToolTip.Content = Properties.Resources.ShellBar_ToolTip_MiniMap;
            PanModeToolTip.Content = Properties.Resources.ShellBar_ToolTip_PanMode;

            // The callbacks are kept in fields so that the same delegate instances can later be
            // passed to Unsubscribe.
            ssc_WorkflowShell = new SubscribeServiceCallback<WorkflowShellProvider>(Subscribe_WorkflowShell);
            scc_WorkflowTheme = new SubscribeContextCallback<WorkflowTheme>(Subscribe_WorkflowTheme);
            ssc_DesignerView = new SubscribeServiceCallback<System.Activities.Presentation.View.DesignerView>(Subscribe_DesignerView);

            this.MiniMap.Command = System.Activities.Presentation.View.DesignerView.ToggleMiniMapCommand;
            // The toggle command receives the button's own IsChecked state as its parameter.
            this.MiniMap.SetBinding(ButtonBase.CommandParameterProperty, new Binding { RelativeSource = RelativeSource.Self, Path = new PropertyPath(ToggleButton.IsCheckedProperty), Mode = BindingMode.OneWay });

            this.ZoomPercent.SetBinding(TextBlock.TextProperty, new Binding { Source = this, Path = new PropertyPath(ZoomPercentageProperty), StringFormat = "{0}%", Mode = BindingMode.OneWay });

            // The buttons only move the slider value by one step; they never call ZoomTo directly.
            this.ZoomIn.Click += new RoutedEventHandler(ZoomIn_Click);
            this.ZoomOut.Click += new RoutedEventHandler(ZoomOut_Click);
        }

        /// <summary>
        /// WPF coerces the new value into the slider's Minimum to Maximum range, so repeated clicks
        /// stop at the end of the range.
        /// </summary>
        void  ZoomOut_Click(object sender, RoutedEventArgs e)
{
 	    this.Zoom.Value = this.Zoom.Value - 1;
}

        void  ZoomIn_Click(object sender, RoutedEventArgs e)
{
 	    this.Zoom.Value = this.Zoom.Value + 1;
}

        /// <summary>
        /// This runs once a WorkflowShellProvider is published. The minimap binding follows the
        /// provider's CommandTarget property as it changes. The pan-mode binding instead uses the
        /// CommandTarget object read at this moment. The popup panel lists ShellBarItems, and its
        /// selection is kept two-way with ActiveItem.
        /// </summary>
        private void Subscribe_WorkflowShell(WorkflowShellProvider service)
        {
            this.MiniMap.SetBinding(ButtonBase.CommandTargetProperty, new Binding("CommandTarget") { Mode = BindingMode.OneWay, Source = service });
            this.PanMode.SetBinding(ToggleButton.IsCheckedProperty,
                new Binding { Path = new PropertyPath(System.Activities.Presentation.View.DesignerView.InPanModeProperty), Mode = BindingMode.TwoWay, Source = service.CommandTarget });
            this.PopupMenusPanel.SetValue(ItemsControl.ItemsSourceProperty, service.ShellBarItems);
            this.PopupMenusPanel.SetBinding(Selector.SelectedItemProperty, new Binding("ActiveItem") { Mode = BindingMode.TwoWay, Source = service });
        }

        private void Subscribe_WorkflowTheme(WorkflowTheme theme)
        {
            this.ApplyTheme(theme, this.ThemeContext);
        }

        /// <summary>
        /// When a DesignerView appears, the bar resets to step 5, which is factor 1 and shows
        /// "100". SetCurrentValue changes the slider without replacing any binding on its Value.
        /// </summary>
        private void Subscribe_DesignerView(System.Activities.Presentation.View.DesignerView view)
        {
            this.Zoom.SetCurrentValue(Slider.ValueProperty, (double)5);
            this.ZoomTo((double)5);
        }

        /// <summary>
        /// Slider value-change handler; it forwards the new step to ZoomTo.
        /// </summary>
        private void OnZoomChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ZoomTo(e.NewValue);
        }


        /// <summary>
        /// Maps each slider step to a designer zoom factor; step 5 is actual size.
        /// </summary>
        private static Dictionary<int, double> ZoomMap = new Dictionary<int, double> {
            { 1, 0.25 },
            { 2, 0.375 },
            { 3, 0.5 },
            { 4, 0.75 },
            { 5, 1 },
            { 6, 1.5 },
            { 7, 2 },
            { 8, 3 },
            { 9, 4 }
        };

        /// <summary>
        /// Maps the same steps to the text stored in ZoomPercentage.
        /// </summary>
        private static Dictionary<int, string> ZoomMapDisplay = new Dictionary<int, string> {
            { 1, "25" },
            { 2, "37.5" },
            { 3, "50" },
            { 4, "75" },
            { 5, "100" },
            { 6, "150" },
            { 7, "200" },
            { 8, "300" },
            { 9, "400" }
        };

        /// <summary>
        /// Does nothing while Context is null. It finds the current step as the first key whose
        /// factor is at least the designer's ZoomFactor. It then runs ZoomInCommand or
        /// ZoomOutCommand once per step of difference. For example, ZoomFactor 1 gives step 5, so
        /// zoomValue 7 gives repeat 2: two zoom-ins, then the text "200".
        /// </summary>
        private void ZoomTo(double zoomValue)
        {
            if (this.Context != null)
            {
                System.Activities.Presentation.View.DesignerView map = this.Context.Services.GetService<System.Activities.Presentation.View.DesignerView>();
                // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
                // number, so 6.5 becomes 6. A factor of 0.6 matches the first entry at or above
                // it, which is step 4 (0.75).
                int repeat = Convert.ToInt32(zoomValue) - ZoomMap.First(kvp => kvp.Value >= map.ZoomFactor).Key;

                if (repeat > 0)
                {
                    for (int i = 0; i < repeat; i++)
                    {
                        (System.Activities.Presentation.View.DesignerView.ZoomInCommand as RoutedCommand).Execute(null, map);
                    }
                }
                else
                {
                    // When repeat is 0, this loop runs zero times and no command executes.
                    for (int i = 0; i > repeat; i--)
                    {
                        (System.Activities.Presentation.View.DesignerView.ZoomOutCommand as RoutedCommand).Execute(null, map);
                    }
                }
                // The display text uses the same rounded step as the repeat count.
                this.SetValue(WorkflowShellBar.ZoomPercentageProperty, ZoomMapDisplay[Convert.ToInt32(zoomValue)] as string);
            }
        }

        #region IThemedObject Members

        /// <summary>
        /// Unsubscribes from the old context before subscribing to the new one. It also clears the
        /// bindings and items source that Subscribe_WorkflowShell set, so the controls stop
        /// referring to the old provider. The constructor's CommandParameter binding is left in
        /// place.
        /// </summary>
        private static void OnContextPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            WorkflowShellBar shellbar = sender as WorkflowShellBar;
            if (e.OldValue is EditingContext)
            {
                (e.OldValue as EditingContext).Services.Unsubscribe<System.Activities.Presentation.View.DesignerView>((sender as WorkflowShellBar).ssc_DesignerView);
                (e.OldValue as EditingContext).Services.Unsubscribe<WorkflowShellProvider>((sender as WorkflowShellBar).ssc_WorkflowShell);
                (e.OldValue as EditingContext).Items.Unsubscribe<WorkflowTheme>((sender as WorkflowShellBar).scc_WorkflowTheme);

                BindingOperations.ClearBinding(shellbar.MiniMap, ButtonBase.CommandTargetProperty);
                BindingOperations.ClearBinding(shellbar.PanMode, ToggleButton.IsCheckedProperty);
                BindingOperations.ClearBinding(shellbar.PopupMenusPanel, Selector.SelectedItemProperty);
                shellbar.PopupMenusPanel.ClearValue(ItemsControl.ItemsSourceProperty);
            }
            if (e.NewValue is EditingContext)
            {
                (e.NewValue as EditingContext).Services.Subscribe<System.Activities.Presentation.View.DesignerView>((sender as WorkflowShellBar).ssc_DesignerView);
                (e.NewValue as EditingContext).Services.Subscribe<WorkflowShellProvider>((sender as WorkflowShellBar).ssc_WorkflowShell);
                (e.NewValue as EditingContext).Items.Subscribe<WorkflowTheme>((sender as WorkflowShellBar).scc_WorkflowTheme);
            }
        }

        /// <summary>
        /// Reads the current WorkflowTheme from Context's items and applies it with the newly
        /// assigned ThemeContext. Assigning null does nothing.
        /// </summary>
        private static void OnThemeContextPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is ThemeContext)
            {
                (source as WorkflowShellBar).ApplyTheme((source as WorkflowShellBar).Context.Items.GetValue<WorkflowTheme>(), (ThemeContext)e.NewValue);
            }
        }

        /// <summary>
        /// Created once in the constructor and reused for every subscribe and unsubscribe.
        /// </summary>
        private SubscribeServiceCallback<System.Activities.Presentation.View.DesignerView> ssc_DesignerView;
        private SubscribeServiceCallback<WorkflowShellProvider> ssc_WorkflowShell;
        private SubscribeContextCallback<WorkflowTheme> scc_WorkflowTheme;

        public ThemeContext ThemeContext
        {
            get
            {
                return (ThemeContext)this.GetValue(ThemeContextProperty);
            }
            set
            {
                this.SetValue(ThemeContextProperty, value);
            }
        }
        /// <summary>
        /// A null theme leaves the resources untouched. Each key is added the first time and
        /// overwritten afterwards, because ResourceDictionary.Add throws when the key already
        /// exists.
        /// </summary>
        public void ApplyTheme(WorkflowTheme theme, ThemeContext context)
        {
            if (theme != null)
            {
                if (!this.Resources.Contains("ZoomInIcon"))
                {
                    this.Resources.Add("ZoomInIcon", theme[ThemeDrawing.DrawingImage_ZoomIn]);
                }
                else
                {
                    this.Resources["ZoomInIcon"] = theme[ThemeDrawing.DrawingImage_ZoomIn];
                }
                if (!this.Resources.Contains("ZoomInPressedIcon"))
                {
                    this.Resources.Add("ZoomInPressedIcon", theme[ThemeDrawing.DrawingImage_ZoomIn_Pressed]);
                }
                else
                {
                    this.Resources["ZoomInPressedIcon"] = theme[ThemeDrawing.DrawingImage_ZoomIn_Pressed];
                }
                if (!this.Resources.Contains("ZoomOutIcon"))
                {
                    this.Resources.Add("ZoomOutIcon", theme[ThemeDrawing.DrawingImage_ZoomOut]);
                }
                else
                {
                    this.Resources["ZoomOutIcon"] = theme[ThemeDrawing.DrawingImage_ZoomOut];
                }
                if (!this.Resources.Contains("ZoomOutPressedIcon"))
                {
                    this.Resources.Add("ZoomOutPressedIcon", theme[ThemeDrawing.DrawingImage_ZoomOut_Pressed]);
                }
                else
                {
                    this.Resources["ZoomOutPressedIcon"] = theme[ThemeDrawing.DrawingImage_ZoomOut_Pressed];
                }
                if (!this.Resources.Contains("MiniMapIcon"))
                {
                    this.Resources.Add("MiniMapIcon", theme[""]);
                }
                else
                {
                    this.Resources["MiniMapIcon"] = null;
                }
                if (!this.Resources.Contains("MiniMapPressedIcon"))
                {
                    this.Resources.Add("MiniMapPressedIcon", null);
                }
                else
                {
                    this.Resources["MiniMapPressedIcon"] = null;
                }
            }
        }

        #endregion
    }
}
