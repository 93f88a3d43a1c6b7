/*
 * Restricts binary deserialization to the fixed set of types that make up a panel repository. Each
 * type name in the stream is resolved against the assemblies already loaded into the current
 * application domain, and it is rejected with a SerializationException unless it is in that set.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using FSM5000FSIAPI.Version4;

namespace FSM5000FSI.Repository
{
    public class Binder : System.Runtime.Serialization.SerializationBinder
    {
        // The types a panel repository is made of, their lists' views of their values
        // among them; a file naming any other type is not loaded.
        private static readonly Type[] repositoryTypes = {
            typeof(PanelRepository), typeof(SortedList<byte, ItemType>), typeof(SortedList<string, Item>),
            new SortedList<byte, ItemType>().Values.GetType(), new SortedList<string, Item>().Values.GetType(),
            Comparer<byte>.Default.GetType(), Comparer<string>.Default.GetType(), typeof(ItemType), typeof(Item),
            typeof(SIID), typeof(FunctionType), typeof(ItemTypeCommand), typeof(List<ItemTypeCommandParameter>),
            typeof(ItemTypeCommandParameter) };

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type resultType = null;
            // Only the simple name before the first comma is compared, so version, culture and key
            // token are ignored; for example "mscorlib, Version=..., Culture=neutral" matches any
            // loaded mscorlib.
            string[] assemblyNameParts = assemblyName.Split(new char[] { ',' });
            string currentAssembly = assemblyNameParts[0];
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly assembly in assemblies)
            {
                if (currentAssembly == assembly.FullName.Split(new char[] { ',' })[0])
                {
                    resultType = assembly.GetType(typeName);
                    // The search stops at the first assembly whose simple name matches, even when
                    // GetType finds no such type there and returns null.
                    break;
                }
            }
            // A null result, from no matching assembly or type, is not in the array either, so it
            // also ends in the exception instead of being returned.
            if (Array.IndexOf(repositoryTypes, resultType) < 0)
            {
                throw new SerializationException("The type " + typeName + " is no part of a panel repository.");
            }
            return resultType;
        }
    }
}
