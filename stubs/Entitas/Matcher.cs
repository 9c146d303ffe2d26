// Working replacement for Entitas: matchers that select entities by the components they have (AllOf / AnyOf / NoneOf).
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Entitas
{
    public interface IMatcher<TEntity> where TEntity : class, IEntity
    {
        /// <summary>Every component index the matcher looks at.</summary>
        int[] indices { get; }
        bool Matches(TEntity entity);
    }

    public interface ICompoundMatcher<TEntity> : IMatcher<TEntity> where TEntity : class, IEntity
    {
        int[] allOfIndices { get; }
        int[] anyOfIndices { get; }
        int[] noneOfIndices { get; }
    }

    public interface INoneOfMatcher<TEntity> : ICompoundMatcher<TEntity> where TEntity : class, IEntity { }

    public interface IAnyOfMatcher<TEntity> : INoneOfMatcher<TEntity> where TEntity : class, IEntity
    {
        INoneOfMatcher<TEntity> NoneOf(params int[] indices);
        INoneOfMatcher<TEntity> NoneOf(params IMatcher<TEntity>[] matchers);
    }

    public interface IAllOfMatcher<TEntity> : IAnyOfMatcher<TEntity> where TEntity : class, IEntity
    {
        IAnyOfMatcher<TEntity> AnyOf(params int[] indices);
        IAnyOfMatcher<TEntity> AnyOf(params IMatcher<TEntity>[] matchers);
    }

    /// <summary>
    /// An entity matches when it has all of the AllOf components, at least one of the AnyOf
    /// components (if any are given) and none of the NoneOf components. Two matchers with the same
    /// index sets are equal, so a context hands out one group for both.
    /// </summary>
    public class Matcher<TEntity> : IAllOfMatcher<TEntity> where TEntity : class, IEntity
    {
        int[] _allOfIndices;
        int[] _anyOfIndices;
        int[] _noneOfIndices;
        int[] _indices;
        int _hash;
        bool _isHashCached;

        /// <summary>Only used to print the matcher with component names.</summary>
        public string[] componentNames { get; set; }

        public int[] allOfIndices { get { return _allOfIndices; } }
        public int[] anyOfIndices { get { return _anyOfIndices; } }
        public int[] noneOfIndices { get { return _noneOfIndices; } }

        public int[] indices
        {
            get
            {
                if (_indices == null) _indices = Merge(_allOfIndices, _anyOfIndices, _noneOfIndices);
                return _indices;
            }
        }

        Matcher() { }

        public static IAllOfMatcher<TEntity> AllOf(params int[] indices)
        {
            var matcher = new Matcher<TEntity>();
            matcher._allOfIndices = Merge(indices);
            return matcher;
        }

        public static IAllOfMatcher<TEntity> AllOf(params IMatcher<TEntity>[] matchers)
        {
            var matcher = (Matcher<TEntity>)AllOf(IndicesOf(matchers));
            matcher.componentNames = NamesOf(matchers);
            return matcher;
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params int[] indices)
        {
            var matcher = new Matcher<TEntity>();
            matcher._anyOfIndices = Merge(indices);
            return matcher;
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params IMatcher<TEntity>[] matchers)
        {
            var matcher = (Matcher<TEntity>)AnyOf(IndicesOf(matchers));
            matcher.componentNames = NamesOf(matchers);
            return matcher;
        }

        // The chained forms narrow this matcher and return it.
        IAnyOfMatcher<TEntity> IAllOfMatcher<TEntity>.AnyOf(params int[] indices)
        {
            _anyOfIndices = Merge(indices);
            Changed();
            return this;
        }

        IAnyOfMatcher<TEntity> IAllOfMatcher<TEntity>.AnyOf(params IMatcher<TEntity>[] matchers)
        {
            return ((IAllOfMatcher<TEntity>)this).AnyOf(IndicesOf(matchers));
        }

        public INoneOfMatcher<TEntity> NoneOf(params int[] indices)
        {
            _noneOfIndices = Merge(indices);
            Changed();
            return this;
        }

        public INoneOfMatcher<TEntity> NoneOf(params IMatcher<TEntity>[] matchers)
        {
            return NoneOf(IndicesOf(matchers));
        }

        public bool Matches(TEntity entity)
        {
            return (_allOfIndices == null || entity.HasComponents(_allOfIndices))
                && (_anyOfIndices == null || entity.HasAnyComponent(_anyOfIndices))
                && (_noneOfIndices == null || !entity.HasAnyComponent(_noneOfIndices));
        }

        public override bool Equals(object obj)
        {
            var other = obj as Matcher<TEntity>;
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            return SameIndices(_allOfIndices, other._allOfIndices)
                && SameIndices(_anyOfIndices, other._anyOfIndices)
                && SameIndices(_noneOfIndices, other._noneOfIndices);
        }

        public override int GetHashCode()
        {
            if (!_isHashCached)
            {
                _hash = GetType().GetHashCode();
                _hash = Hash(_hash, 1, _allOfIndices);
                _hash = Hash(_hash, 2, _anyOfIndices);
                _hash = Hash(_hash, 3, _noneOfIndices);
                _isHashCached = true;
            }
            return _hash;
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            Append(sb, "AllOf", _allOfIndices);
            Append(sb, "AnyOf", _anyOfIndices);
            Append(sb, "NoneOf", _noneOfIndices);
            return sb.ToString();
        }

        void Changed()
        {
            _indices = null;
            _isHashCached = false;
        }

        void Append(StringBuilder sb, string prefix, int[] indexArray)
        {
            if (indexArray == null) return;
            if (sb.Length > 0) sb.Append('.');
            sb.Append(prefix).Append('(');
            for (int i = 0; i < indexArray.Length; i++)
            {
                if (i > 0) sb.Append(", ");
                var index = indexArray[i];
                sb.Append(componentNames != null && index < componentNames.Length ? componentNames[index] : index.ToString());
            }
            sb.Append(')');
        }

        static int Hash(int hash, int salt, int[] indexArray)
        {
            if (indexArray == null) return hash;
            hash = hash * 31 + salt;
            foreach (var index in indexArray) hash = hash * 31 + index;
            return hash;
        }

        static bool SameIndices(int[] a, int[] b)
        {
            if (a == null || b == null) return a == b;
            return a.SequenceEqual(b);
        }

        /// <summary>Distinct and sorted, so equal sets give equal arrays.</summary>
        static int[] Merge(params int[][] indexArrays)
        {
            var set = new SortedSet<int>();
            foreach (var indexArray in indexArrays)
                if (indexArray != null) set.UnionWith(indexArray);
            return set.ToArray();
        }

        static int[] IndicesOf(IMatcher<TEntity>[] matchers)
        {
            return Merge(matchers.Select(m => m.indices).ToArray());
        }

        static string[] NamesOf(IMatcher<TEntity>[] matchers)
        {
            foreach (var m in matchers)
            {
                var matcher = m as Matcher<TEntity>;
                if (matcher != null && matcher.componentNames != null) return matcher.componentNames;
            }
            return null;
        }
    }
}
