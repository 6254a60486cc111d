/*
 * Builds the list of announcements shown on an installer page from local release-notes PDFs, an
 * optional upgrade notice and a packaged syndication feed. The constructor starts a
 * BackgroundWorker whose DoWork appends to ProductAnnouncements on a worker thread.
 * RunWorkerCompleted then binds that list to announcementList and clears LoadingAnnouncements.
 * Next stays disabled while the worker is busy, and the link command opens an announcement's
 * target, falling back to selecting it in Explorer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel.Syndication;
using System.Windows;
using System.Windows.Input;
using System.Xml;
using DraleLio.Installer.Core.Data;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Pages
{
    /// <summary>
    /// Interaction logic for ProductAnnouncementPage.xaml
    /// </summary>
    public partial class ProductAnnouncementPage : BasePage, INotifyPropertyChanged
    {
        #region Public Proeprties

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// DoWork sets this true on the worker thread, and completion sets it false, so change
        /// notifications can come from either thread.
        /// </summary>
        public bool LoadingAnnouncements
        {
            get { return loadingAnnouncements; }
            set
            {
                loadingAnnouncements = value;
                NotifyPropertyChanged("LoadingAnnouncements");
            }
        }

        public List<ProductAnnouncement> ProductAnnouncements
        {
            get { return productAnnouncements; }
            set
            {
                productAnnouncements = value;
                NotifyPropertyChanged("ProductAnnouncements");
            }
        }

        #endregion

        #region Private Fields

        private bool loadingAnnouncements;

        private List<ProductAnnouncement> productAnnouncements;

        #endregion

        public void NotifyPropertyChanged(String prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        /// <summary>
        /// Created with the page and run once from the constructor. ProcessNextClick_CanExecute
        /// reads its IsBusy flag.
        /// </summary>
        private BackgroundWorker feedReaderWorker = new BackgroundWorker();

        public ProductAnnouncementPage()
        {
            InitializeComponent();

            // The list must exist before RunWorkerAsync, because DoWork appends to it.
            ProductAnnouncements = new List<ProductAnnouncement>();

            // Both handlers are attached before the worker starts, so completion cannot be missed.
            feedReaderWorker.DoWork += FeedReaderWorkerOnDoWork;
            feedReaderWorker.RunWorkerCompleted += FeedReaderWorkerOnRunWorkerCompleted;

            feedReaderWorker.RunWorkerAsync();

            Name = GetType().Name;
        }

        private void FeedReaderWorkerOnRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
        {
            // ItemsSource is assigned only after loading ends, because a plain List raises no
            // change notifications for the items added on the worker thread.
            announcementList.ItemsSource = ProductAnnouncements;
            LoadingAnnouncements = false;
            // An empty property name tells listeners that all properties may have changed.
            NotifyPropertyChanged("");
        }

        /// <summary>
        /// Any exception stops further additions and is only logged. Entries added before it stay
        /// in the list and are still shown.
        /// </summary>
        private void FeedReaderWorkerOnDoWork(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            try
            {
                //start the show circular progress
                LoadingAnnouncements = true;

                // Includes MiVB or DraleLio DRNs
                var contemporaryDrnLocation = Path.Combine(jaltaRen.BAL.Settings.Common.InstallDir, @"Websites\ZENVAFENWeb\webforms\help\DRN.pdf");
                // Both paths are relative to the folder that holds this assembly.
                var legacyDrnLocation = Path.Combine(new FileInfo(Assembly.GetAssembly(typeof(ProductAnnouncementPage)).Location).DirectoryName, @"..\Documentation\DRN.pdf");
                var mivbDrnLocation = Path.Combine(new FileInfo(Assembly.GetAssembly(typeof(ProductAnnouncementPage)).Location).DirectoryName, @"..\Documentation\SIPDRN.pdf");

                if (File.Exists(mivbDrnLocation))
                {
                    Logger.Log(Level.DEBUG, "Adding SIP DRN announcements.");
                    ProductAnnouncements.Add(new ProductAnnouncement()
                    {
                        Id = "{273DB766-D8C0-4474-8B39-0F1C51A11C21}",
                        Message = "Please read the latest SIP Detailed Release Notes.",
                        Link = mivbDrnLocation
                    });
                }

                // One release-notes entry covers both locations. The legacy file is preferred when
                // both exist, and only then does the message gain its prefix.
                if (File.Exists(legacyDrnLocation) || File.Exists(contemporaryDrnLocation))
                {
                    Logger.Log(Level.DEBUG, "Adding DRN announcements.");
                    ProductAnnouncements.Add(new ProductAnnouncement()
                        {
                            Id = "{273DB766-D8C0-4474-8B39-0F1C51A11C20}",
                            Message = String.Format("Please read the latest {0}Detailed Release Notes.", File.Exists(legacyDrnLocation) ? "MiVB " : String.Empty),
                            Link = File.Exists(legacyDrnLocation) ? legacyDrnLocation : contemporaryDrnLocation
                        });
                }

                AddUpgradeNoticeIfAppropriate();
                
                // Reads ProductAnnouncements.xml from the entry assembly's folder. CloseInput
                // makes disposing the reader close the FileStream, and a missing file throws into
                // the catch below.
                using (var xreader = XmlReader.Create(new FileStream(Path.Combine(new FileInfo(Assembly.GetEntryAssembly().Location).Directory.FullName, "ProductAnnouncements.xml"), FileMode.Open), new XmlReaderSettings { CloseInput = true }))
                {
                    var contentFeed = SyndicationFeed.Load(xreader);

                    Logger.Log(Level.DEBUG, "Adding {0} product announcment(s).", contentFeed.Items.Count());

                    foreach (var item in contentFeed.Items)
                    {
                        // An item is kept when any category name parses as a BusinessStream equal
                        // to the configured stream or to Neutral. Names that do not parse are
                        // ignored.
                        if (item.Categories.Any(cat =>
                        {
                            BusinessStream outStream;
                            return Enum.TryParse(cat.Name, out outStream) && (outStream == GlobalData.ConfigurationData.BusinessStream ||
                            outStream == BusinessStream.Neutral);
                        }))
                        {
                            // Uses the item's first link and reads its content as
                            // TextSyndicationContent. An item with no links or other content
                            // throws and ends the whole load.
                            ProductAnnouncements.Add(new ProductAnnouncement()
                            {
                                Link = item.Links[0].Uri.ToString(),
                                Message = ((TextSyndicationContent)item.Content).Text,
                                Id = item.Id
                            });
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.ERROR, "Exception caught while attempting to load packaged product announcements: " + e);
            }
        }

        /// <summary>
        /// Adds an entry only for upgrades, with a new GUID as its Id and an empty link. The
        /// resource text is formatted with SettingsCommonWrapper.ProductVersion and the configured
        /// Version.
        /// </summary>
        private void AddUpgradeNoticeIfAppropriate()
        {
            if (!GlobalData.ConfigurationData.IsUpgrade)
            {
                return;
            }
            Logger.Log(Level.DEBUG, "Adding Upgrade Notice.");
            ProductAnnouncements.Add(new ProductAnnouncement
                {
                    Link = string.Empty,
                    Id = Guid.NewGuid().ToString(),
                    Message =
                        string.Format(Properties.Resources.ProductAnnouncementIsUpgrade,
                            SettingsCommonWrapper.ProductVersion,
                            GlobalData.ConfigurationData.Version)
                });

        }

        /// <summary>
        /// This page contributes no data.
        /// </summary>
        public override BaseData GetPageData()
		{
			return null;
		}

		#region Command Handlers

		/// <summary>
		/// Opens a non-empty link and, if that fails, selects it in Explorer. A null or empty link
		/// leaves the event unhandled.
		/// </summary>
		private void ProcessHyperlink_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			var link = e.Parameter as String;
			if (!string.IsNullOrEmpty(link))
			{
				try
				{
					Process.Start(new ProcessStartInfo(link));
				}
				catch (Exception error)
				{
					// File did not exist; launch explorer.exe.
					Logger.Log(Level.ERROR, "Error occurred while attempting to launch {0}. Will attempt to launch the containing directory. Exception: {1}", link, error);
					try
					{
						Process.Start(new ProcessStartInfo("explorer.exe")
						{
							Arguments = string.Format("/select, \"{0}\"", link)
						});
					}
					catch (Exception innerError)
					{
						Logger.Log(Level.ERROR, "Error occurred while attempting to launch the containing directory for {0}. Exception: {1}", link, innerError);
					}
				}
				e.Handled = true;
			}
		}

		/// <summary>
		/// Next stays disabled until the announcement worker has finished.
		/// </summary>
		private void ProcessNextClick_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = feedReaderWorker != null && !feedReaderWorker.IsBusy;
		}

        private void ProcessNextClick_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ProcessNextClickExecuted(sender, e);
        }

        #endregion
    }
}
