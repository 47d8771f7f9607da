// Stand-in for SolrNet 1.x (not served here): a small Solr client that posts atomic updates and
// commits as JSON, over HttpClient, to the core URL that Startup.Init was given. The real
// CommonServiceLocator hands out the ISolrOperations<T> that Init registered.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Web.Script.Serialization;
using CommonServiceLocator;
using SolrNet.Attributes;

namespace SolrNet.Attributes
{
    /// <summary>Marks the property that holds the document's unique key, under the Solr field name.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class SolrUniqueKeyAttribute : Attribute
    {
        public SolrUniqueKeyAttribute(string fieldName)
        {
            FieldName = fieldName;
        }

        public string FieldName { get; private set; }
    }
}

namespace SolrNet
{
    public enum AtomicUpdateType { Add, Set }

    /// <summary>One change to one field: Set replaces its value, Add appends to a multi-valued field.</summary>
    public class AtomicUpdateSpec
    {
        public AtomicUpdateSpec(string field, AtomicUpdateType type, string value)
        {
            Field = field;
            Type = type;
            Value = value;
        }

        public string Field { get; private set; }
        public AtomicUpdateType Type { get; private set; }
        public string Value { get; private set; }
    }

    public interface ISolrOperations<T>
    {
        /// <summary>Applies the changes to the stored document that has doc's unique key.</summary>
        void AtomicUpdate(T doc, IEnumerable<AtomicUpdateSpec> updateSpecs);

        void Commit();
    }

    public static class Startup
    {
        public static readonly Container Container = new Container();

        /// <summary>Makes ServiceLocator.Current hand out what Init registers.</summary>
        public static void InitContainer()
        {
            ServiceLocator.SetLocatorProvider(() => Container);
        }

        /// <summary>Registers the ISolrOperations&lt;T&gt; for the Solr core at serverURL.</summary>
        public static void Init<T>(string serverURL)
        {
            Container.Register(typeof(ISolrOperations<T>), new SolrOperations<T>(serverURL));
        }
    }

    /// <summary>The services that Startup registered, one instance per service type.</summary>
    public class Container : ServiceLocatorImplBase
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public void Clear()
        {
            services.Clear();
        }

        internal void Register(Type serviceType, object instance)
        {
            services[serviceType] = instance;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            object instance;
            if (!services.TryGetValue(serviceType, out instance))
                throw new ActivationException("Nothing is registered for " + serviceType + ".");
            return instance;
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return services.Where(service => service.Key == serviceType).Select(service => service.Value);
        }
    }

    internal class SolrOperations<T> : ISolrOperations<T>
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly string serverURL;

        internal SolrOperations(string serverURL)
        {
            this.serverURL = serverURL.TrimEnd('/');
        }

        /// <summary>Posts [{"id": key, "field": {"set": value}}] to the core's update handler.</summary>
        public void AtomicUpdate(T doc, IEnumerable<AtomicUpdateSpec> updateSpecs)
        {
            MemberInfo key = typeof(T).GetMembers().FirstOrDefault(member => member.GetCustomAttribute<SolrUniqueKeyAttribute>() != null);
            if (key == null) throw new InvalidOperationException(typeof(T).Name + " has no SolrUniqueKey.");
            object keyValue = key is PropertyInfo ? ((PropertyInfo)key).GetValue(doc) : ((FieldInfo)key).GetValue(doc);

            Dictionary<string, object> update = new Dictionary<string, object>();
            update[key.GetCustomAttribute<SolrUniqueKeyAttribute>().FieldName] = keyValue;
            foreach (AtomicUpdateSpec spec in updateSpecs)
                update[spec.Field] = new Dictionary<string, object> { { spec.Type.ToString().ToLowerInvariant(), spec.Value } };
            Post(new JavaScriptSerializer().Serialize(new[] { update }));
        }

        public void Commit()
        {
            Post("{\"commit\":{}}");
        }

        /// <summary>A reply other than success throws HttpRequestException.</summary>
        private void Post(string json)
        {
            using (StringContent content = new StringContent(json, Encoding.UTF8, "application/json"))
            using (HttpResponseMessage response = client.PostAsync(serverURL + "/update", content).GetAwaiter().GetResult())
                response.EnsureSuccessStatusCode();
        }
    }
}
