/*
 * Persists the tracking flag and message in PlayerPrefs so they outlive a session; name and
 * version are plain in-memory fields.
 */
using UnityEngine;

namespace fenlaro.extensions.tracker.impl
{
    public class TrackerModel
    {

        public string name = string.Empty;
		public string version = string.Empty;

        
        public TrackerModel() {}
		
		public bool Tracked {
			// Any stored nonzero value reads as true, and a missing key reads as 0, so false.
			get { return PlayerPrefs.GetInt("tracker_tracked", 0) == 0 ? false : true; }
			set { PlayerPrefs.SetInt("tracker_tracked", value ? 1 : 0); }
		}
		
		public TrackerMessageVO Message {
			get { return new TrackerMessageVO(PlayerPrefs.GetString("tracker_title",string.Empty), PlayerPrefs.GetString("tracker_message", string.Empty)); }
			set { PlayerPrefs.SetString("tracker_title", value.title); PlayerPrefs.SetString("tracker_message", value.message); }
		}

    }
    
}
