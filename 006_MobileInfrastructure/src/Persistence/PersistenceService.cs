using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using System.Threading.Tasks;
using Common.Domain.Chart;
using Common.Domain.Persistence;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Framework.Extension.System;
using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.Infrastructure.Persistence
{
    /// <summary>
    /// Keeps the app's mementos in the platform's settings storage, each once under its type. The
    /// mementos are the classes named "...Memento" that the exported classes take; the start loads
    /// them (a new one where none is stored) and registers them in the container, and the services
    /// that change one save it by its type.
    /// </summary>
    public sealed class PersistenceService : IPersistenceService
    {
        #region Fields

        private const string KeyPrefix = "memento.";

        private readonly Dictionary<Type, object> _mementos = new Dictionary<Type, object>();
        private readonly JsonSerializerOptions _options;
        private readonly IPlatformSpecificSettingsStorage _storage;

        #endregion

        #region Constructors

        public PersistenceService(IPlatformSpecificSettingsStorage storage, Assembly assembly)
        {
            _storage = storage;
            var types = assembly.GetTypes();
            _options = new JsonSerializerOptions
            {
                Converters = { new ColorConverter(), new PointConverter() },
                TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { info => AddDerivedTypes(info, types) } }
            };

            var mementoTypes = types.Where(t => t.GetCustomAttribute<ExportAttribute>(false) != null)
                .SelectMany(t => t.GetConstructors().SelectMany(c => c.GetParameters()))
                .Select(p => p.ParameterType.IsGenericType && p.ParameterType.GetGenericTypeDefinition() == typeof(Lazy<>) ? p.ParameterType.GetGenericArguments()[0] : p.ParameterType)
                .Where(t => t.IsClass && t.Name.EndsWith("Memento", StringComparison.Ordinal))
                .Distinct();
            foreach (var type in mementoTypes)
            {
                _mementos[type] = Load(type);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The loaded memento of the type.
        /// </summary>
        public T Get<T>()
        {
            return (T)_mementos[typeof(T)];
        }

        /// <summary>
        /// Registers each loaded memento as its type, so the classes that take it share it.
        /// </summary>
        public void RegisterMementos(IContainerBuilder builder)
        {
            var register = typeof(IContainerBuilder).GetMethod(nameof(IContainerBuilder.RegisterInstance));
            foreach (var memento in _mementos)
            {
                register.MakeGenericMethod(memento.Key).Invoke(builder, new[] { memento.Value });
            }
        }

        #endregion

        #region Implementation of IPersistenceService

        public Task SaveMementoByTypeAsync(Type mementoType)
        {
            var json = JsonSerializer.Serialize(_mementos[mementoType], mementoType, _options);
            _storage.SetString(KeyPrefix + mementoType.FullName, json);
            return Task.CompletedTask;
        }

        #endregion

        #region Private Methods

        private object Load(Type type)
        {
            var json = _storage.GetString(KeyPrefix + type.FullName);
            return json == null ? Activator.CreateInstance(type) : JsonSerializer.Deserialize(json, type, _options);
        }

        /// <summary>
        /// A memento's property of a base class (e.g. a drawing's) keeps the class it was saved as.
        /// </summary>
        private static void AddDerivedTypes(JsonTypeInfo info, Type[] types)
        {
            if (info.Kind != JsonTypeInfoKind.Object || !info.Type.IsClass || info.Type.IsSealed)
            {
                return;
            }

            var derived = types.Where(t => t.IsSubclassOf(info.Type) && !t.IsAbstract && !t.IsGenericTypeDefinition && t.GetConstructor(Type.EmptyTypes) != null).ToList();
            if (derived.Count == 0)
            {
                return;
            }

            info.PolymorphismOptions = new JsonPolymorphismOptions { UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType };
            foreach (var type in derived)
            {
                info.PolymorphismOptions.DerivedTypes.Add(new JsonDerivedType(type, type.FullName));
            }
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// A colour is kept as its ARGB bytes.
        /// </summary>
        private sealed class ColorConverter : JsonConverter<Color>
        {
            public override Color Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            {
                var argb = reader.GetUInt32();
                return Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
            }

            public override void Write(Utf8JsonWriter writer, Color value, JsonSerializerOptions options)
            {
                writer.WriteNumberValue((uint)value.A << 24 | (uint)value.R << 16 | (uint)value.G << 8 | value.B);
            }
        }


        /// <summary>
        /// A chart point is kept as its price and time.
        /// </summary>
        private sealed class PointConverter : JsonConverter<Point>
        {
            public override Point Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            {
                var values = JsonSerializer.Deserialize<KeyValuePair<double, DateTime>>(ref reader, options);
                return new Point(values.Key, values.Value);
            }

            public override void Write(Utf8JsonWriter writer, Point value, JsonSerializerOptions options)
            {
                JsonSerializer.Serialize(writer, new KeyValuePair<double, DateTime>(value.Price, value.DateTime), options);
            }
        }

        #endregion
    }
}
