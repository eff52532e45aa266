// Stand-in for SystemDesk's API (SystemDesk, the host that loads the plug-in, is not available):
// moves a module configuration into a wrapper of its definition interface and back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Module = torneTec.CmnEcuConfigBaseServices.Module;
using torneTec.CmnEcuConfigBaseServices;
using torneTec.SystemDesk.Entities.EcuConfigurations;

namespace torneTec.SystemDesk.Libraries.EcuConfigurationServices.WrapperEntityImportExport
{
    public enum EnumImportExportResult
    {
        Success,
        Failed
    }

    public static class EntityExport
    {
        #region Methods

        /// <summary>
        /// Writes the wrapper into the module configuration, replacing its containers, and resolves
        /// the references it writes against the containers of the same ECU configuration.
        /// </summary>
        public static EnumImportExportResult Export(ModuleConfiguration moduleConfiguration, IModule module)
        {
            Module wrapper = (Module)module;
            string definition = wrapper.InterfaceType.GetCustomAttribute<DefinitionRefAttribute>().DefinitionRef;
            List<ReferenceValue> references = new List<ReferenceValue>();

            moduleConfiguration.Container.Clear();
            moduleConfiguration.Container.AddRange(Write(wrapper, definition, references).SubContainers);

            foreach (ReferenceValue reference in references)
            {
                reference.ValueReference = new ValueReference
                {
                    TargetObject = moduleConfiguration.EcuConfiguration.FindContainer(reference.Value)
                };
            }
            return EnumImportExportResult.Success;
        }

        private static EcuConfigurationContainer Write(ModuleContainer wrapper, string definition, List<ReferenceValue> references)
        {
            EcuConfigurationContainer container = new EcuConfigurationContainer
            {
                Name = wrapper.Name,
                QualifiedName = wrapper.ToString(),
                DefinitionReference = definition
            };
            foreach (KeyValuePair<string, object> property in wrapper.Values.Where(p => p.Value != null))
            {
                string propertyDefinition = definition + "/" + property.Key;
                IEnumerable values = property.Value is IEnumerable && !(property.Value is string)
                    ? (IEnumerable)property.Value : new[] { property.Value };
                foreach (object value in values)
                {
                    if (value is ModuleContainer)
                    {
                        container.SubContainers.Add(Write((ModuleContainer)value, propertyDefinition, references));
                    }
                    else if (property.Key.EndsWith("Ref", StringComparison.Ordinal))
                    {
                        ReferenceValue reference = new ReferenceValue { DefinitionReference = propertyDefinition, Value = (string)value };
                        container.ReferenceValues.Add(reference);
                        references.Add(reference);
                    }
                    else
                    {
                        container.ParameterValues.Add(new ParameterValue { DefinitionReference = propertyDefinition, Value = value });
                    }
                }
            }
            return container;
        }

        #endregion
    }

    public static class EntityImport
    {
        #region Methods

        /// <summary>
        /// The wrapper that the host hands a plug-in for a module configuration: it holds the module configuration's containers.
        /// </summary>
        public static T Import<T>(ModuleConfiguration moduleConfiguration) where T : class, IModule
        {
            Module wrapper = (Module)ModuleContainer.Create(typeof(T), typeof(Module), moduleConfiguration.Name, null);
            wrapper.ImplementationRef = moduleConfiguration.ImplementationRef;
            foreach (EcuConfigurationContainer container in moduleConfiguration.Container)
            {
                Read(wrapper, container);
            }
            return (T)(object)wrapper;
        }

        private static void Read(ModuleContainer parent, EcuConfigurationContainer container)
        {
            string property = LastSegment(container.DefinitionReference);
            object value = parent.GetValue(property, parent.GetPropertyType(property));
            ModuleContainer wrapper = value as ModuleContainer;
            if (wrapper == null)
            {
                Type type = value.GetType().GetGenericArguments()[0];
                wrapper = ModuleContainer.Create(type, typeof(ModuleContainer), container.Name, parent);
                ((IList)value).Add(wrapper);
            }
            wrapper.Name = container.Name;

            foreach (ParameterValue parameter in container.ParameterValues)
            {
                Set(wrapper, LastSegment(parameter.DefinitionReference), parameter.Value);
            }
            foreach (ReferenceValue reference in container.ReferenceValues)
            {
                Set(wrapper, LastSegment(reference.DefinitionReference), reference.Value);
            }
            foreach (EcuConfigurationContainer subContainer in container.SubContainers)
            {
                Read(wrapper, subContainer);
            }
        }

        private static void Set(ModuleContainer wrapper, string property, object value)
        {
            IList values = wrapper.GetValue(property, wrapper.GetPropertyType(property)) as IList;
            if (values != null)
            {
                values.Add(value);
            }
            else
            {
                wrapper.Values[property] = value;
            }
        }

        private static string LastSegment(string definitionReference)
        {
            return definitionReference.Substring(definitionReference.LastIndexOf('/') + 1);
        }

        #endregion
    }
}
