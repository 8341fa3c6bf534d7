// Stand-in for the Chilkat string builder and JSON object, as the e-mail engine calls them.
using System;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Chilkat
{
    public class StringBuilder
    {
        private readonly System.Text.StringBuilder _text = new System.Text.StringBuilder();

        public void Append(string value)
        {
            _text.Append(value);
        }

        public void Clear()
        {
            _text.Clear();
        }

        /// <summary>
        /// Replaces the text with its bytes in charset encoded as base64 or base64url (no padding).
        /// </summary>
        public bool Encode(string encoding, string charset)
        {
            string encoded = Convert.ToBase64String(Encoding.GetEncoding(charset).GetBytes(_text.ToString()));
            if (string.Equals(encoding, "base64url", StringComparison.OrdinalIgnoreCase))
            {
                encoded = encoded.TrimEnd('=').Replace('+', '-').Replace('/', '_');
            }
            _text.Clear().Append(encoded);
            return true;
        }

        public override string ToString()
        {
            return _text.ToString();
        }
    }

    public class JsonObject
    {
        private readonly JObject _json = new JObject();

        public bool UpdateSb(string name, StringBuilder value)
        {
            _json[name] = value.ToString();
            return true;
        }

        public override string ToString()
        {
            return _json.ToString(Newtonsoft.Json.Formatting.None);
        }
    }
}
