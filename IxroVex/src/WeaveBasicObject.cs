/*
 * A record exchanged with the storage collection, holding an id, a modified stamp, a sort index
 * and a string payload. Its defaults are an empty id and payload, NaN for modified and -1 for
 * sortindex. The lowercase property names are the ones the JSON serializer writes.
 */
using System;

namespace IxroVex
{
    public class WeaveBasicObject
    {
        public string id { get; set; }
        public double modified { get; set; }
        public int sortindex { get; set; }
        public string payload { get; set; }

        public WeaveBasicObject()
        {
            id = string.Empty;
            modified = Double.NaN;
            payload = string.Empty;
            sortindex = -1;
        }

        public WeaveBasicObject(string id)
            : this()
        {
            this.id = id;
        }

        public WeaveBasicObject(string id, string payload)
            : this()
        {
            this.id = id;
            this.payload = payload;
        }
    }
}
