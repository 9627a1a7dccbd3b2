/*
 * Queries a remote endpoint with this product's name and version when Start runs, and turns the
 * reply into one of three outcomes. The download callback only sets a flag, and Update then
 * dispatches the matching TrackerEvent and destroys the object. A reply with both title and
 * message means tracked, an empty reply means untracked, and anything else means unknown.
 */
using System;
using System.Text;
using System.Net;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using robotlegs.bender.platforms.unity.extensions.mediatorMap.impl;

namespace fenlaro.extensions.tracker.impl
{

    public class TrackerView : EventView
    {
		
		public TrackerView() {}
		
		private bool tracked = false;
		private bool trackedUnknown = false;
        private bool untracked = false;
		private TrackerMessageVO message;

        private string productName = string.Empty;
        private string productVersion = string.Empty;
		
		//------------------------------
        //
		// Unity life cycle
        //
        //------------------------------
        protected override void Start()
        {
            base.Start();
            Track();
        }

        /// <summary>
        /// Only one flag is set per reply; Destroy takes effect at the end of the frame, so the
        /// event goes out once.
        /// </summary>
        private void Update()
        {
            if (tracked)
            {
				dispatcher.Dispatch(new TrackerEvent(TrackerEvent.Type.TRACKED, message));
                Destroy(gameObject);
            }
            if (untracked)
            {
                dispatcher.Dispatch(new TrackerEvent(TrackerEvent.Type.UNTRACKED));
                Destroy(gameObject);
            }
            if (trackedUnknown)
            {
                dispatcher.Dispatch(new TrackerEvent(TrackerEvent.Type.UNKNOWN));
                Destroy(gameObject);
            }
        }

        /// <summary>
        /// Has to be called before Start, since Track reads these values once from there.
        /// </summary>
        public void SetVersionInfo (string productName, string productVersion)
        {
            this.productName = productName;
            this.productVersion = productVersion;
        }

        //------------------ 
        //
        // Tracking
        //
        //------------------ 
        public void Track()
        {

            var client = new WebClient();
            // Both values are escaped before going into the query; left unset they are empty
            // strings.
            var uri = new Uri("http://www.tracker.example/api/tracker.php?id=" + WWW.EscapeURL(productName) + "&version=" + WWW.EscapeURL(productVersion));
            client.DownloadDataCompleted += OnServerResponse;
            client.DownloadDataAsync(uri);

        }

        private void OnServerResponse (object sender, DownloadDataCompletedEventArgs e) {

            try
            {

                // e.Result throws when the download failed or was cancelled, and the catch turns
                // that into the unknown outcome.
                string response = Encoding.UTF8.GetString(e.Result);
				
				// An empty reply means untracked, returning before the fallback that marks
				// unknown.
				if (response == string.Empty) {
					untracked = true;
					return;
				}
				
				var doc = new XmlDocument();
				// With no resolver, the parser fetches no external DTDs or entities.
				doc.XmlResolver = null;
                doc.LoadXml(response);
				
				XmlNode titleNode = doc.SelectSingleNode("//tracker_error_title");
				XmlNode messageNode = doc.SelectSingleNode("//tracker_error_message");

                Debug.Log(titleNode);
				
				if (titleNode != null && messageNode != null) {
				    string title = titleNode.InnerText;
				    string text = messageNode.InnerText;

					// Both nodes must exist and hold non-empty text; anything else, including
					// malformed XML, falls through to unknown.
					if (title != string.Empty && text != string.Empty) {
		                message = new TrackerMessageVO (title, text);
						tracked = true;
		                return;
					}
				}

            } catch (Exception) {
				// do nothing
			}
			
			trackedUnknown = true;

        }

    }
    
	
}
