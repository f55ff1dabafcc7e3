/*
 * Wraps a JSON reply from the storage service and exposes its modified stamp and its list of
 * successful ids. The constructor only parses. Each property reads its key from the parsed
 * dictionary on first access, stores the value in a field and removes the key, so later reads
 * return the stored value. Missing or malformed values leave the defaults: NaN for Modified and an
 * empty list for Success.
 */
using System;
using System.Collections.Generic;
using fastJSON;
using System.Collections;
using System.Globalization;
using IxroVex;

namespace IxroVex.TormeraSync
{
    /// <summary>
    /// Deserialization of response from Tormera Cloud
    /// </summary>
    public class TormeraCloudResponse
    {
        /// <summary>
        /// "modified":"1291929325.24" 
        /// "success":["2cke_0fcf6026", "2cke_deb83e44","2cke_0fcf6026aaa", "2cke_deb83e44bbb"]
        /// </summary>
		private Dictionary<string, object> response = new Dictionary<string, object>();

        private double modified = Double.NaN;
        private List<string> success = new List<string>();

        public TormeraCloudResponse(string jsonString)
        {
            // A reply that doesn't parse to a JSON object leaves the dictionary empty, so both
            // properties return their defaults.
            Dictionary<string, object> parsedResponse = JSON.Instance.Parse(jsonString) as Dictionary<string, object>;
            if (parsedResponse != null)
            {
                response = parsedResponse;
            }
        }
        
        public double Modified
        {
            get
            {
				if (response.ContainsKey("modified"))
				{
					try
					{
						// The value must be a JSON string. A numeric value gives null here, the
						// parse throws, the exception is swallowed, and Modified stays NaN.
						modified = double.Parse(response["modified"] as string, CultureInfo.InvariantCulture);
					}
					catch (Exception)
					{
					}
					// Removing the key makes later reads skip parsing and return the stored field.
					response.Remove("modified");
				}
                
                return modified;
            }
        }

        public List<string> Success
        {
            get
            {
                if (response.ContainsKey("success"))
                {
                    try
                    {
                        // A value that isn't an array gives null, and the foreach then throws,
                        // leaving the list empty. A non-string entry stops the loop but keeps the
                        // ids added before it.
                        ArrayList arrayList = response["success"] as ArrayList;
                        foreach (string s in arrayList)
                        {
                            success.Add(s);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // Removing the key keeps a second read from appending the same ids again.
                    response.Remove("success");
                }
                return success;
            }
        }
    }
}
