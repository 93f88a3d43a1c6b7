using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace FSM5000FSI.Repository
{
    public class Binder : System.Runtime.Serialization.SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type resultType = null;
            string[] array = assemblyName.Split(new char[] { ',' });
            string currentAssembly = array[0];
            Assembly[] assemblys = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly assembly in assemblys)
            {
                if (currentAssembly == assembly.FullName.Split(new char[] { ',' })[0])
                {
                    resultType = assembly.GetType(typeName);
                    break;
                }
            }
            return resultType;
        }
    }
}
