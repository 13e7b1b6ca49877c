/*
 * Json.NET binder that writes only a type's short name, with no assembly, and on reading resolves
 * that name inside the UHPC_Control.Models.EISModels namespace.
 */
using Newtonsoft.Json.Serialization;
using System;

namespace UHPC_Control.Controls
{
    public class TypeNameSerializationBinder : ISerializationBinder
    {
        public void BindToName(Type serializedType, out string assemblyName, out string typeName)
        {
            assemblyName = null;
            typeName = serializedType.Name;
        }
        public Type BindToType(string assemblyName, string typeName)
        {
            string newTypeName = string.Format("UHPC_Control.Models.EISModels.{0}", typeName);
            // "Foo" resolves as "UHPC_Control.Models.EISModels.Foo"; throwOnError is true, so an
            // unknown name throws instead of returning null.
            return Type.GetType(newTypeName, true);
        }
    }
}
