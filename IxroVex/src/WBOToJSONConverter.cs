/*
 * Converts records to JSON text and back using the fastJSON singleton. ConvertBack returns a list:
 * a single parsed record becomes one entry, a parsed array keeps its non-null records, and any
 * other result gives an empty list.
 */
using System;
using System.Collections.Generic;
using fastJSON;
using System.Collections;

namespace IxroVex
{
	public class WBOToJSONConverter
	{
	    public String Convert(WeaveBasicObject wbo)
	    {
		     JSON json = JSON.Instance;
		     return json.ToJSON(wbo, false);
	    }

	    public String Convert(List<WeaveBasicObject> wboList)
	    {
		    JSON json = JSON.Instance;
		    return json.ToJSON(wboList, false);
	    }

	    public List<WeaveBasicObject> ConvertBack(string jsonString)
	    {
		    JSON json = JSON.Instance;
		    List<WeaveBasicObject> wboList = new List<WeaveBasicObject>();
		    object obj = json.ToObject(jsonString, typeof(WeaveBasicObject));

		    if (obj != null)
		    {
			    if (obj is WeaveBasicObject)
			    {
				    wboList.Add(obj as WeaveBasicObject);
			    }
			    else if (obj is ArrayList)
			    {
				    ArrayList wbos = obj as ArrayList;
				    // The foreach casts each element, so an array element that isn't a
				    // WeaveBasicObject throws InvalidCastException to the caller.
				    foreach (WeaveBasicObject wboObj in wbos)
				    {
					    if (wboObj != null)
					    {
						    wboList.Add(wboObj);
					    }
				    }
			    }
		    }
		    return wboList;
	    }
	}
}
