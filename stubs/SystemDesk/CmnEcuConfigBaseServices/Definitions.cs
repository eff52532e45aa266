// Stand-in for SystemDesk's API (SystemDesk, the host that loads the plug-in, is not available):
// the interfaces and attributes that the generated definition interfaces (ICanIf, ISchM, IEcuC) build on.
using System;
using System.Collections.Generic;

namespace torneTec.CmnEcuConfigBaseServices
{
    /// <summary>
    /// A module configuration, seen through its definition interface.
    /// </summary>
    public interface IModule
    {
        string GetName();
    }

    /// <summary>
    /// A container of a module configuration, seen through its definition interface.
    /// </summary>
    public interface IModuleContainer
    {
        string Description { get; set; }

        string GetName();
    }

    /// <summary>
    /// The sub-containers of one definition.
    /// </summary>
    public interface IContainers<T> : IEnumerable<T> where T : IModuleContainer
    {
        int Count { get; }

        T this[int index] { get; }

        T AddNew(string name);

        T GetContainerByName(string name);

        bool Remove(T container);
    }

    /// <summary>
    /// The values of a parameter or reference that may occur several times.
    /// </summary>
    public interface IParameters<T> : IEnumerable<T>
    {
        int Count { get; }

        T this[int index] { get; }

        bool Contains(T value);

        void Add(T value);
    }

    [AttributeUsage(AttributeTargets.Interface)]
    public class DefinitionRefAttribute : Attribute
    {
        public DefinitionRefAttribute(string definitionRef)
        {
            DefinitionRef = definitionRef;
        }

        public string DefinitionRef { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Interface)]
    public class RefinedDefinitionRefAttribute : Attribute
    {
        public RefinedDefinitionRefAttribute(string definitionRef)
        {
            DefinitionRef = definitionRef;
        }

        public string DefinitionRef { get; private set; }
    }
}
