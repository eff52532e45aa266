// Stand-in for SystemDesk's API (SystemDesk, the host that loads the plug-in, is not available):
// the wrappers that the host makes at run time for any definition interface.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace torneTec.CmnEcuConfigBaseServices
{
    /// <summary>
    /// Wrapper of a container: implements its definition interface at run time and keeps the values of its properties.
    /// </summary>
    public class ModuleContainer : DispatchProxy
    {
        #region Properties

        internal Type InterfaceType { get; private set; }

        internal string Name { get; set; }

        internal ModuleContainer Parent { get; private set; }

        /// <summary>
        /// The values set or created, by property name, in the order they came.
        /// </summary>
        internal Dictionary<string, object> Values { get; } = new Dictionary<string, object>();

        #endregion

        #region Methods

        internal static ModuleContainer Create(Type interfaceType, Type wrapperType, string name, ModuleContainer parent)
        {
            ModuleContainer wrapper = (ModuleContainer)Create(interfaceType, wrapperType);
            wrapper.InterfaceType = interfaceType;
            wrapper.Name = name;
            wrapper.Parent = parent;
            return wrapper;
        }

        /// <summary>
        /// The reference path: the module's name followed by the container names down to this one.
        /// </summary>
        public override string ToString()
        {
            return (Parent == null ? string.Empty : Parent.ToString()) + "/" + Name;
        }

        internal Type GetPropertyType(string property)
        {
            return new[] { InterfaceType }.Concat(InterfaceType.GetInterfaces())
                .Select(type => type.GetProperty(property)).First(info => info != null).PropertyType;
        }

        /// <summary>
        /// The value of a property; a sub-container, a container list or a parameter list is made on first read.
        /// </summary>
        internal object GetValue(string property, Type type)
        {
            object value;
            if (Values.TryGetValue(property, out value))
            {
                return value;
            }

            Type definition = type.IsGenericType ? type.GetGenericTypeDefinition() : null;
            if (definition == typeof(IContainers<>))
            {
                value = Activator.CreateInstance(typeof(Containers<>).MakeGenericType(type.GetGenericArguments()), this);
            }
            else if (definition == typeof(IParameters<>))
            {
                value = Activator.CreateInstance(typeof(Parameters<>).MakeGenericType(type.GetGenericArguments()));
            }
            else if (typeof(IModuleContainer).IsAssignableFrom(type))
            {
                value = Create(type, typeof(ModuleContainer), property, this);
            }
            else
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }

            Values.Add(property, value);
            return value;
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            if (targetMethod.Name == "GetName")
            {
                return Name;
            }

            string property = targetMethod.Name.Substring(4);
            if (targetMethod.Name.StartsWith("set_", StringComparison.Ordinal))
            {
                Values[property] = args[0];
                return null;
            }
            return GetValue(property, targetMethod.ReturnType);
        }

        #endregion
    }

    /// <summary>
    /// Wrapper of a module configuration.
    /// </summary>
    public class Module : ModuleContainer
    {
        public string ImplementationRef { get; set; }
    }

    internal class Containers<T> : List<T>, IContainers<T> where T : IModuleContainer
    {
        private readonly ModuleContainer owner;

        public Containers(ModuleContainer owner)
        {
            this.owner = owner;
        }

        public T AddNew(string name)
        {
            T container = (T)(object)ModuleContainer.Create(typeof(T), typeof(ModuleContainer), name, owner);
            Add(container);
            return container;
        }

        public T GetContainerByName(string name)
        {
            return this.FirstOrDefault(container => container.GetName() == name);
        }
    }

    internal class Parameters<T> : List<T>, IParameters<T>
    {
    }
}
