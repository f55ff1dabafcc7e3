/*
 * Fetches an artist's release groups from a web service on a BackgroundWorker and hands them to a
 * caller-supplied completion handler. GetAlbumsAsync first cancels any running worker, then starts
 * a new one. That worker's DoWork downloads a tab-separated text reply through
 * RequestReleaseGroups and turns each row into a MusicReleaseGroup through ParseResponse. The list
 * arrives as the completion event's Result. WorkCompleted clears the worker field that Cancel
 * relies on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.ComponentModel;
using BelsaTra.Utils;

namespace IxroVex.Discography
{
    public sealed class AlbumsOfArtistRequest
    {
	    private BackgroundWorker worker;
        /// <summary>
        /// The caller's handler, attached to every worker this instance starts.
        /// </summary>
        private event RunWorkerCompletedEventHandler workCompleted;

	    /// <summary>
	    /// The artist id is appended to this URL as is, without escaping.
	    /// </summary>
	    private readonly string baseUrl = "http://releases.example/rs/1/release_groups_gid/?gid=";

        /// <summary>
        /// Each value is a column index into a 7-column reply row; columns 0 and 5 are not read.
        /// </summary>
        private enum ReleaseGroupAttribute
        {
            Name = 1,
            UrlToCoverPicture = 2,
            ReleaseYear = 3,
            ASIN = 4,
            ReleaseId = 6
        }

        public AlbumsOfArtistRequest(RunWorkerCompletedEventHandler workCompleted)
	    {
            this.workCompleted = workCompleted;
            // The handler is stored first and checked afterwards, so a null handler still makes
            // the constructor throw.
            if( this.workCompleted == null )
                throw new ArgumentNullException("workCompleted");
	    }


        private void DoWork(object sender, DoWorkEventArgs eventArgs)
        {
            string sentArtistId = eventArgs.Argument as string;
            List<MusicReleaseGroup> resultList = new List<MusicReleaseGroup>();
            // Result is set before any check, so a null or empty id completes with an empty list
            // rather than null.
            eventArgs.Result = resultList;
            if (string.IsNullOrEmpty(sentArtistId))
                return ;

            string response = RequestReleaseGroups(sentArtistId);
		    BackgroundWorker workerSender = sender as BackgroundWorker; 
		    // Cancellation is checked only after the download returns. When Cancel is set, reading
		    // Result in the completion handler throws, so handlers must check Cancelled first.
		    if ( workerSender!= null && workerSender.CancellationPending)
		    {
			    eventArgs.Cancel = true;
			    return;
		    }

            resultList.AddRange(ParseResponse(response));
        }


        private void WorkCompleted(object sender, RunWorkerCompletedEventArgs e)
	    {
            // a cancelled earlier worker leaves the running one in place
            if (worker == sender)
                worker = null;
        }


        private List<MusicReleaseGroup> ParseResponse(string response)
        {
            List<MusicReleaseGroup> releaseGroups = new List<MusicReleaseGroup>(10);
		    //split rows
            char[] rowSeparator = { '\n' };
            string[] rowResult = response.Split(rowSeparator);
		    foreach (string row in rowResult)
		    {
			    //parse values in row
                char[] columnSeparator = { '\t' };
                string[] values = row.Split(columnSeparator);
			    // Rows without exactly 7 columns are skipped. An empty reply splits into one empty
			    // row, so it yields an empty list.
			    if (values.Length == 7)
			    {
				    MusicReleaseGroup releaseGroup = new MusicReleaseGroup(values[(int)ReleaseGroupAttribute.ReleaseId], values[(int)ReleaseGroupAttribute.Name]);
                    releaseGroup.UrlToCoverPicture = values[(int)ReleaseGroupAttribute.UrlToCoverPicture];

				    //parse date
				    string releaseDate = values[(int)ReleaseGroupAttribute.ReleaseYear];
				    if (!string.IsNullOrEmpty(releaseDate))
				    {
                        char[] dateSeparator = { '-' };
                        string[] res = releaseDate.Split(dateSeparator);
                        // Only the part before the first '-' is used: "1997-05-21" and "1997" both
                        // give 1997. A non-numeric year throws here, and the exception reaches the
                        // completion handler as Error.
                        releaseGroup.ReleaseYear = int.Parse(res[0]);
				    }
                    releaseGroup.ASIN = values[(int)ReleaseGroupAttribute.ASIN];
					releaseGroups.Add(releaseGroup);
			    }
		    }
		    return releaseGroups;
        }

	    
        private string RequestReleaseGroups(string artistId)
	    {
		    StringBuilder requestUrl = new StringBuilder(baseUrl);
		    requestUrl.Append(artistId);

		    WebRequest request = WebRequest.Create(requestUrl.ToString());
            try
            {
                using (HttpWebResponse webResponse = request.GetResponse() as HttpWebResponse)
                using (StreamReader reader = new StreamReader(webResponse.GetResponseStream()))
                {
                    string res = reader.ReadToEnd();
                    return res;
                }
            }
            catch (Exception e)
            {
                Logger.Instance().WriteLog(LogLevels.LL_ERROR, e.Message);
            }
            // Any failure ends up here; the empty string then parses to an empty list.
            return string.Empty;
	    }

        /// <summary>
        /// cancel get request
        /// </summary>
        public void Cancel()
        {
            if (worker != null)
            {
                worker.CancelAsync();
            }
        }


	    /// <summary>
	    /// request started on another thread
	    /// </summary>
	    /// <param name="artistId">artist Id in Tormera Music database</param>
        public void GetAlbumsAsync(string artistId)
	    {
            // Cancel only requests a stop. The old worker still finishes its download and still
            // raises completion to the caller's handler.
            Cancel();

            worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(WorkCompleted);
            // WorkCompleted is subscribed before the caller's handler, so the worker field is
            // already cleared when the caller's handler runs.
            worker.RunWorkerCompleted += workCompleted;

            worker.WorkerSupportsCancellation = true;
            worker.RunWorkerAsync(artistId);
        }
    }
}
