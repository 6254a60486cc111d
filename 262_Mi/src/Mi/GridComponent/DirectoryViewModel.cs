/*
 * Loads the contact directory of one search record on demand and exposes it for binding. The view
 * sets RecordId, DateCreated, ElasticClient and GridType, and ReadDirectoryCommand then runs
 * ReadDirectory. ReadDirectory fetches the record on a worker thread from a month-named index
 * chosen by GridType and maps its nested entries to DirectoryModel. It appends them back on the
 * synchronization context captured when the read started, and ReadingDirectory stays true while a
 * fetch is in flight.
 */
using jaltaRen.Framework.Common.Collections;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Input;

namespace Mi.GridComponent
{
    public class DirectoryViewModel: ModelBase
    {
        /// <summary>
        /// Backing flag for ReadingDirectory. It blocks a second fetch from starting while one is
        /// still running.
        /// </summary>
        private bool mReadingDirectory;

        public string RecordId { get; set; }
        public DateTime? DateCreated { get; set; }
        public IDralelioElasticClient ElasticClient { get; set; }
        public GridType GridType { get; set; }
        public bool ReadingDirectory
        {
            get { return mReadingDirectory; }
            set
            {
                mReadingDirectory = value;
                RaisePropertyChangedEvent( "ReadingDirectory" );
            }
        }

        ObservableCollection<DirectoryModel> mDirectory = new ObservableCollection<DirectoryModel>();
        public ObservableCollection<DirectoryModel> Directory
        {
            get { return mDirectory; }
            set
            {
                mDirectory = value;
                RaisePropertyChangedEvent( "Directory" );
            }
        }

        /// <summary>
        /// Each read of this property creates a new DelegateCommand that wraps ReadDirectory.
        /// </summary>
        public ICommand ReadDirectoryCommand { get => new DelegateCommand( this.ReadDirectory ); }

        void ReadDirectory()
        {
            // Loads at most once: skipped when contacts are already shown or still being read,
            // and when there is no creation date to build the index name from.
            if (Directory.Any() || ReadingDirectory || !DateCreated.HasValue)
                return;

            ReadingDirectory = true;

            // The continuation uses the context current at this point, so ReadDirectory must be
            // invoked on the UI thread for Directory and ReadingDirectory to be updated there.
            Task.Run( () =>
            {
                switch (GridType)
                {
                    case GridType.Multimedia:
                        // The month is not zero-padded, so month 3 gives an index name ending in
                        // _3, not _03.
                        return ElasticClient.Get<MsgRecord>( RecordId, gd => gd.Index( string.Format( "message_{0}_{1}", DateCreated.Value.Year, DateCreated.Value.Month ) ) ).Source.Directory.Select( n => n.ToDirectoryModel() );
                    case GridType.Case:
                        return ElasticClient.Get<CaseRecord>( RecordId, gd => gd.Index( string.Format( "elderix_case_{0}_{1}", DateCreated.Value.Year, DateCreated.Value.Month ) ) ).Source.Directory.Select( n => n.ToDirectoryModel() );
                    case GridType.Voice:
                    // Voice, and any GridType value not listed above, falls through to the voice
                    // index.
                    default:
                        return ElasticClient.Get<VoiceRecord>( RecordId, gd => gd.Index( string.Format( "elderix_voice_{0}_{1}", DateCreated.Value.Year, DateCreated.Value.Month ) ) ).Source.Directory.Select( n => n.ToDirectoryModel() );
                }
            } ).ContinueWith( t =>
            {
                // The flag is cleared before branching, so after a failure the directory is still
                // empty and the command can read again.
                ReadingDirectory = false;
                // Only the first inner exception's message is shown, and nothing is added to
                // Directory.
                if (t.IsFaulted)
                    MessageBox.Show( $"Exception '{t.Exception.InnerExceptions[0].Message}' occured while reading directory of {GridType.ToString()} {RecordId}", "View Directory", MessageBoxButtons.OK, MessageBoxIcon.Error );
                else
                    Directory.AddAll( t.Result );

            }, TaskScheduler.FromCurrentSynchronizationContext() );
        }
    }
}
