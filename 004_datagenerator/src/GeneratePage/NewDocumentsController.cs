/*
 * Rotates through the headlines of an RSS feed. Each tick of a Windows Forms timer stops the timer
 * and starts a background load of the feed. When the load completes, Next shows the following item
 * and restarts the timer. The Next and Prev commands also step through items by hand, and Dispose
 * ends the cycle. An empty item list means the feed is not loaded yet, and null means loading
 * failed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel.Syndication;
using System.Xml;
using Devart.Shell.Common;

namespace RssFeed
{
	class RssCarousel : ViewModelBase, IDisposable
	{
		readonly string feedUrl;
		string rssString;
		string rssUrl;
		string rssSummary;
		List<SyndicationItem> rssItems;
		System.Windows.Forms.Timer timer;
		int currentIndex;
		RelayCommand nextCommand;
		RelayCommand prevCommand;
		BackgroundWorker bwRss;
		System.Windows.Input.ICommand requestNavigate;

		/// <summary>
		/// Created on first read and then reused, so every binding gets the same command instance.
		/// </summary>
		public System.Windows.Input.ICommand NextCommand
		{
			get 
			{ 
				if (nextCommand == null)
				{
					nextCommand = new RelayCommand(Next);
				}
				return nextCommand; 
			}
		}

		public System.Windows.Input.ICommand PrevCommand
		{
			get 
			{ 
				if (prevCommand == null)
				{
					prevCommand = new RelayCommand(Prev);
				}
				return prevCommand; 
			}
		}

        public System.Windows.Input.ICommand RequestNavigate { get => requestNavigate; set => requestNavigate = value; }

		public string RssString
		{
			get { return rssString; }
			set 
			{
				if (rssString != value)
				{
					rssString = value; OnPropertyChanged("RssString");
				}
			}
		}

		public string RssSummary
		{
			get { return rssSummary; }
			set
			{
				if (rssSummary != value)
				{
					rssSummary = value; OnPropertyChanged("RssSummary");
				}
			}
		}

		public string RssUrl
		{
			get
			{
				return rssUrl;
			}
			set
			{
				if (rssUrl != value)
				{
					rssUrl = value; OnPropertyChanged("RssUrl");
				}
			}
		}

		/// <summary>
		/// RequestTimerWork checks for a null timer, so after disposal Next and Prev return at
		/// once, and a second Dispose call does nothing.
		/// </summary>
		public void Dispose()
		{
			if (timer != null)
			{
				timer.Stop();
				timer.Dispose();
				timer = null;
			}
		}

		#region Private methods

		bool RequestTimerWork()
		{
			return timer == null;
		}


		void Next()
		{
            if (RequestTimerWork())
                return;

            // There is nothing to show yet, so only make sure the timer runs; its next tick starts
            // a load.
            if (rssItems == null || rssItems.Count == 0)
			{
				if (!timer.Enabled)
					timer.Start();
				return;
			}

			// Stopping here and starting again below restarts the full interval, so a manual step
			// is not followed at once by an automatic one.
			timer.Stop();
			currentIndex = currentIndex + 1;
			// Example with 3 items: index 2 becomes 3 and wraps to 0.
			if (currentIndex >= rssItems.Count)
				currentIndex = 0;

			if (rssItems[currentIndex].Links != null && rssItems[currentIndex].Links.Count > 0)
				RssUrl = rssItems[currentIndex].Links[0].Uri.ToString();
			RssString = rssItems[currentIndex].Title.Text;
			timer.Start();
		}

		void Prev()
		{
            if (RequestTimerWork())
                return;

            if (rssItems == null || rssItems.Count == 0)
			{
				if (!timer.Enabled)
					timer.Start();
				return;
			}

			timer.Stop();
			currentIndex = currentIndex - 1;
			// Example with 3 items: index 0 becomes -1 and wraps to 2.
			if (currentIndex < 0)
				currentIndex = rssItems.Count - 1;

			if (rssItems[currentIndex].Links != null && rssItems[currentIndex].Links.Count > 0)
				RssUrl = rssItems[currentIndex].Links[0].Uri.ToString();

			RssString =  rssItems[currentIndex].Title.Text;
			timer.Start();
		}

		private void ReadRss()
		{
			// Loads only into an existing, empty list. Null marks an earlier failure, and a filled
			// list is not read again.
			if (rssItems == null || rssItems.Count != 0)
				return;
			rssItems.Clear();

			string url = feedUrl;
			XmlReader reader = null;
			try 
			{
				reader = new RssDateReader(url);
				SyndicationFeed sf = SyndicationFeed.Load(reader);
				foreach (SyndicationItem item in sf.Items)
				{
					// Only items with a title and at least one link are kept, so Next and Prev can
					// read Title.Text and the first link directly.
					if (item.Title != null && item.Links != null && item.Links.Count > 0)
					{
						rssItems.Add(item);
					}
				}
			}
			catch
			{
				// Any error while opening or parsing drops the items read so far and marks the
				// feed as failed, which stops OnTimerTick from starting more loads.
				rssItems = null;
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}
		}

		void OnTimerTick(object sender, EventArgs e)
		{
			// Stopped so that no tick fires during the load; the worker's completion restarts it
			// through Next.
			timer.Stop();
			if (rssItems == null)
				return;
			if (!bwRss.IsBusy)
				bwRss.RunWorkerAsync();
		}

		private void OnRunWorkerRssCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// If the load filled the list, this shows an item; if the list is empty or null, Next
			// only restarts the timer.
			Next();
		}

		private void OnDoWorkRss(object sender, DoWorkEventArgs e)
		{
			ReadRss();
		}
        #endregion

        #region Nested types

        /// <summary>
        /// Rewrites the text of lastBuildDate and pubDate into the RFC 1123 UTC form before
        /// SyndicationFeed reads it, so dates in other layouts do not make the load fail.
        /// </summary>
        private class RssDateReader : XmlTextReader
        {
            public RssDateReader(string url) : base(url)
            {
                // With no resolver, DTDs and external entities named in the feed are not fetched.
                XmlResolver = null;
            }

            bool InternalDateTime;

            public override void ReadStartElement()
            {
                if (String.Equals(NamespaceURI, string.Empty, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (String.Equals(LocalName, "lastBuildDate", StringComparison.InvariantCultureIgnoreCase) ||
                    String.Equals(LocalName, "pubDate", StringComparison.InvariantCultureIgnoreCase))
                    {
                        InternalDateTime = true;
                    }
                }
                base.ReadStartElement();
            }
            public override void ReadEndElement()
            {
                if (InternalDateTime)
                {
                    InternalDateTime = false;
                }
                base.ReadEndElement();
            }
            public override string ReadString()
            {
                if (InternalDateTime)
                {
                    DateTime dt;
                    // A date that does not parse is replaced by the current time instead of
                    // failing the whole feed.
                    if (!DateTime.TryParse(base.ReadString(), out dt))
                        dt = DateTime.Now;
                    return dt.ToUniversalTime().ToString("R", System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    return base.ReadString();
                }
            }
        }
        #endregion
    }
}
