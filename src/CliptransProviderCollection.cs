/*
 * Keeps a ProviderCollection restricted to CliptransProvider instances, so the string indexer and
 * CopyTo can return that type directly.
 */
using System;
using System.Configuration.Provider;

namespace Melvefen.Cliptrans
{
    public class CliptransProviderCollection : ProviderCollection
    {
        public override void Add(ProviderBase provider)
        {
            // Make sure the provider is of type CliptransProvider
            if (provider == null)
                throw new ArgumentNullException
                    ("The provider parameter cannot be null.");
            // Refusing other ProviderBase types here keeps the cast in the indexer from throwing.
            if (!(provider is CliptransProvider))
                throw new ArgumentException
                    ("The provider parameter must be of type CliptransProvider.");
            base.Add(provider);
        }

        public new CliptransProvider this[string name]
        {
            get { return (CliptransProvider)base[name]; }
        }

        public void CopyTo(CliptransProvider[] array, int index)
        {
            base.CopyTo(array, index);
        }
    }
}
