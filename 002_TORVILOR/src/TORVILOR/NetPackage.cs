/*
 * Base types for network messages. INetPackage's ToJson returns null and its JsonData overload
 * does nothing unless overridden. The string overload parses with LitJson and hands the result to
 * the JsonData overload. StringConvertPackege adds parse helpers, and the HTTP types add an API
 * path and a linked receive package with placeholder defaults.
 */
using UnityEngine;
using LitJson;

namespace TORVILOR
{
    public class StringConvertPackege : INetPackage
    {
        protected string To_string(string value) { return value; }
        /// <summary>
        /// These Parse calls throw on malformed text. The numeric ones read with the current
        /// culture.
        /// </summary>
        protected double To_double(string value) { return double.Parse(value); }
        protected float To_float(string value) { return float.Parse(value); }
        protected bool To_bool(string value) { return bool.Parse(value); }
        protected byte To_byte(string value) { return byte.Parse(value); }
        protected long To_long(string value) { return long.Parse(value); }
        protected int To_int(string value) { return int.Parse(value); }
    }
    public class HttpPublicPackage : StringConvertPackege
    {

    }
    public class HttpPackage : StringConvertPackege
    {
        public virtual string MessageAPI { get { return "Unknown"; } }
    }
    public class HttpSendPackage : HttpPackage
    {
        /// <summary>
        /// HttpManager fills whatever this returns and passes it to the success callback.
        /// </summary>
        public virtual HttpRevPackage RelevantRevPackage { get { return null; } }
    }
    public class HttpRevPackage : HttpPackage
    {

    }
    public class INetPackage
    {
        public virtual string ToJson()
        {
            return null;
        }
        public virtual void SerializeFromJson(JsonData jsonData)
        {
        }
        public virtual void SerializeFromJson(string jsonString)
        {
            JsonData jsonData =  JsonMapper.ToObject(jsonString);
            SerializeFromJson(jsonData);
        }
    }
}
