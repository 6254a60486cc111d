/*
 * Provides the workflow designer for ActivityLanguage, keeping the designer in step with the
 * activity's Language property. Initialize subscribes to the activity's PropertyChanged event and
 * Dispose unsubscribes it. Each Language change goes through ShowPropertyPage, which marks the
 * chosen entry in the language context menu and copies that entry's localized text into
 * FriendlyName. CreateActivityVerbs builds that menu with one submenu entry for each Languages
 * enum name. The property grid drops Timeout and renames the Activity category, and the tooltip
 * adds the current language.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Workflow.ComponentModel;
using jaltaRen.Lookup;
using jaltaRen.Interfaces.Activities;
using System.Workflow.ComponentModel.Design;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using System.Collections;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;
using jaltaRen.Ivr.Workflow.Activities.Properties;

namespace jaltaRen.Ivr.Workflow.Activities
{
    [ActivityDesignerTheme(typeof(ActivityUserTheme))]
    public class ActivityLanguageDesigner : ActivityBaseDesigner, ISupportedPropertyPage
    {
        #region ActivityDesigner Overrides
        /// <summary>
        /// Detaches the handler attached in Initialize, reaching the event through the same
        /// IActivityBase cast.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ((INotifyPropertyChanged)(Activity as IActivityBase)).PropertyChanged -= new PropertyChangedEventHandler(ActivityLanguageDesigner_PropertyChanged);

            base.Dispose(disposing);
        }

        protected override void Initialize(Activity activity)
        {
            base.Initialize(activity);
            SetImage(Resource.language32x32);

            ((INotifyPropertyChanged)(activity as IActivityBase)).PropertyChanged += new PropertyChangedEventHandler(ActivityLanguageDesigner_PropertyChanged);

            // A synthetic "Language" change runs the same path as a real edit, so the menu
            // selection and FriendlyName match the activity's starting language.
            ActivityLanguageDesigner_PropertyChanged(this, new PropertyChangedEventArgs("Language"));
        }

        void ActivityLanguageDesigner_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to any other property are ignored.
            if (e.PropertyName == "Language")
            {
                // The enum value is turned into its name, which matches the keys used for the
                // submenu entries in languageVerb.Properties.
                ShowPropertyPage((Activity as ActivityLanguage).Language.ToString(), e.PropertyName, new Point(0, 0));
            }
        }

        protected override void OnExecuteDesignerAction(DesignerAction designerAction)
        {
            base.OnExecuteDesignerAction(designerAction);
        }

        public override void CreateActivityVerbs()
        {
            base.CreateActivityVerbs();

            ActivityDesignerHelper.HideVerb(Verbs, "&Add Branch");

            ActivityDesignerVerb languageVerb = new ActivityDesignerVerb(this, DesignerVerbGroup.View, Resource.Text_SelectLanguage, new EventHandler(OnLanguageClick));

            // For each enum name s, the key is s and the display text is the resource "Languages_"
            // + s. Each SubMenuVerb targets the "Language" property with value s.
            List<string> languages = Enum.GetNames(typeof(Languages)).ToList();
            languages.ForEach(delegate(string s)
            {
                languageVerb.Properties[s] = new SubMenuVerb(Resource.ResourceManager.GetString(typeof(Languages).Name.ToString() + "_" + s), this, "Language", s);
            });

            Verbs.Add(languageVerb);
        }

        protected void OnLanguageClick(object sender, EventArgs e)
        {
        }

        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);

            //remove properties
            string[] removeProps = new string[1] { "Timeout" };

            // Timeout is hidden from the property grid for this activity.
            ActivityDesignerHelper.HidePropertiesInDesigner(removeProps, properties, GetType());

            //category renames
            ActivityDesignerHelper.TranslateAndSortCategories(properties, new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string,string>("Activity", Resource.CategoryLanguage),
            });
        }

        #endregion
        #region ISupportedPropertyPage Members

        public void ShowPropertyPage(string value, string type, System.Drawing.Point pageLocation)
        {
            ActivityDesignerHelper.SelectValueFromContextMenuSimpleActivity<ActivityLanguage>(Resource.Text_SelectLanguage, value, type, typeof(Languages), Activity as ActivityLanguage, Verbs);
  
            // FriendlyName is written only when the descriptor collection exists and a submenu
            // entry for value is found.
            if ((Activity as ActivityLanguage).PropertyDescriptorCollection != null)
            {
                SubMenuVerb s = GetSelectLanguageVerb(value);

                if (s != null)
                    (Activity as ActivityLanguage).PropertyDescriptorCollection["FriendlyName"].SetValue(Activity as ActivityLanguage, s.Text);
            }
        }

        private SubMenuVerb GetSelectLanguageVerb(string value)
        {
            SubMenuVerb s = null;

            // Finds the first verb whose text is the select-language caption. It returns null if
            // there is no such verb or no entry keyed by value.
            for (int index = 0; index < this.Verbs.Count; index++)
            {
                if (this.Verbs[index].Text == Resource.Text_SelectLanguage)
                {
                    s = this.Verbs[index].Properties[value] as SubMenuVerb;
                    break;
                }
            }

            return s;
        }

        public bool CanShowEditSubMenu
        {
            get
            {
                return false;
            }
        }
        #endregion

        protected override string GenerateToolTip()
        {
            string s = base.GenerateToolTip();

            ActivityLanguage language = Activity as ActivityLanguage;

            if (language != null)
            {
                // The tooltip becomes the base text, then the language name, then a CRLF and this
                // designer's ToString().
                s = s + language.Language + "\r\n" + this.ToString();
            }

            return s;
        }
    }
}
