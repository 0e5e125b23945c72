/*
 * Registers every class of the app assembly that carries ExportAttribute. Each constructor
 * dependency that no export provides is supplied as an instance or a DispatchProxy. The test then
 * checks that each export resolves to all of its service types. EmptyStandIn makes a default value
 * for any type, and FactoryOf names the factory used when a constructor also takes plain values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Common.Domain;
using Core.Container;
using Core.Container.Attributes;
using Xunit;

namespace Mobile.Tests.Container
{
    /// <summary>
    /// Every exported class of the app registers through the scanning and resolves. What the
    /// server, the device and the start would hand in is given as an empty stand-in.
    /// </summary>
    public class ExportsResolveTests
    {
        /// <summary>
        /// Answers every call with a default value, or with another stand-in for an interface.
        /// </summary>
        public class EmptyStandIn : DispatchProxy
        {
            /// <summary>
            /// Calls whose result is an interface get a further proxy, so chained calls through
            /// interface-typed results keep working.
            /// </summary>
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                return Create(targetMethod.ReturnType);
            }

            /// <summary>
            /// Value types give their default, for example 0 for int, and records are made without
            /// running a constructor. Void, strings and other classes give null.
            /// </summary>
            public static object Create(Type type)
            {
                if (type.IsInterface && !type.IsGenericTypeDefinition)
                {
                    // Picks the DispatchProxy.Create overload that has two type parameters and no
                    // arguments, then closes it over the interface and EmptyStandIn.
                    return typeof(DispatchProxy).GetMethod(nameof(DispatchProxy.Create), 2, Type.EmptyTypes)
                        .MakeGenericMethod(type, typeof(EmptyStandIn)).Invoke(null, null);
                }

                return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type)
                    : IsRecord(type) ? System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type) : null;
            }
        }

        private static readonly Assembly _app = typeof(AssemblyModule).Assembly;

        /// <summary>
        /// A C# record has a public method named &lt;Clone&gt;$, so finding that method marks the
        /// type as a record.
        /// </summary>
        private static bool IsRecord(Type type) => type.GetMethod("<Clone>$") != null;

        private static IEnumerable<(Type Type, ExportAttribute Export)> Exports =>
            _app.GetTypes().Select(t => (t, t.GetCustomAttribute<ExportAttribute>(false))).Where(e => e.Item2 != null);

        /// <summary>
        /// One to three values pick the IFactory form with that many leading arguments and the
        /// service last, so decimal and string with IFoo give IFactory&lt;decimal, string,
        /// IFoo&gt;. Any other count indexes outside the array.
        /// </summary>
        private static Type FactoryOf(Type[] arguments, Type service)
        {
            var forms = new[] { typeof(IFactory<,>), typeof(IFactory<,,>), typeof(IFactory<,,,>) };
            return forms[arguments.Length - 1].MakeGenericType(arguments.Append(service).ToArray());
        }

        [Fact]
        public void EveryExportedClassResolves()
        {
            var exported = new HashSet<Type>(Exports.SelectMany(e => e.Export.ServiceTypes));
            // Collects the constructor needs that no export supplies. A generic parameter counts
            // as its last type argument, and only non-generic app interfaces or classes with a
            // parameterless constructor are kept, each once.
            var handedIn = Exports.SelectMany(e => e.Type.GetConstructors().SelectMany(c => c.GetParameters()))
                .Select(p => p.ParameterType.IsGenericType ? p.ParameterType.GetGenericArguments().Last() : p.ParameterType)
                .Where(t => !exported.Contains(t) && !t.IsGenericType && (t.IsInterface || t.IsClass && t.GetConstructor(Type.EmptyTypes) != null) && t.Assembly == _app)
                .Distinct().ToList();

            var builder = new ContainerBuilder();
            builder.RegisterExports(_app);
            // The exports take the generic settings that the module registers.
            builder.RegisterModule(new AssemblyModule());
            // RegisterInstance is generic, so it is closed over each run-time type by reflection.
            var register = typeof(ContainerBuilder).GetMethod(nameof(ContainerBuilder.RegisterInstance));
            foreach (var type in handedIn)
            {
                var instance = type.IsInterface ? EmptyStandIn.Create(type) : Activator.CreateInstance(type);
                register.MakeGenericMethod(type).Invoke(builder, new[] { instance });
            }

            using var container = builder.Build();
            foreach (var (type, export) in Exports)
            {
                // Each export resolves in its own scope, which adds the exports registered under
                // its Key. The Single call below requires exactly one public constructor.
                using var scope = container.BeginLifetimeScope(s => s.RegisterExports(_app, export.Key));
                // Values such as an enum or a record are passed at creation, through the automatic factory.
                var arguments = type.GetConstructors().Single().GetParameters().Select(p => p.ParameterType).Where(t => t.IsValueType || t == typeof(string) || IsRecord(t)).ToArray();
                foreach (var service in export.ServiceTypes)
                {
                    // When value arguments exist, the matching factory is resolved and its Create
                    // is called with one default value per argument.
                    var instance = arguments.Length == 0
                        ? scope.Resolve(service)
                        : FactoryOf(arguments, service).GetMethod("Create").Invoke(scope.Resolve(FactoryOf(arguments, service)), arguments.Select(EmptyStandIn.Create).ToArray());
                    Assert.IsAssignableFrom(service, instance);
                }
            }
        }
    }
}
