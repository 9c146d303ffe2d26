// Working replacement for Entitas: matchers that select entities by the components they have (AllOf / AnyOf).
using System.Collections.Generic;
using System.Linq;

namespace Entitas
{
    public interface IMatcher<TEntity> where TEntity : class, IEntity
    {
        /// <summary>Every component index the matcher looks at.</summary>
        int[] indices { get; }
        bool Matches(TEntity entity);
    }

    public interface IAnyOfMatcher<TEntity> : IMatcher<TEntity> where TEntity : class, IEntity { }

    public interface IAllOfMatcher<TEntity> : IAnyOfMatcher<TEntity> where TEntity : class, IEntity { }

    /// <summary>
    /// An entity matches when it has all of the AllOf components and at least one of the AnyOf
    /// components (if any are given). Two matchers with the same index sets are equal, so a context
    /// hands out one group for both.
    /// </summary>
    public class Matcher<TEntity> : IAllOfMatcher<TEntity> where TEntity : class, IEntity
    {
        int[] _allOfIndices;
        int[] _anyOfIndices;
        int[] _indices;
        int _hash;
        bool _isHashCached;

        /// <summary>Set by the generated matchers; nothing here reads it.</summary>
        public string[] componentNames { get; set; }

        public int[] indices
        {
            get
            {
                if (_indices == null) _indices = Merge(_allOfIndices, _anyOfIndices);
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
            return AllOf(IndicesOf(matchers));
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params int[] indices)
        {
            var matcher = new Matcher<TEntity>();
            matcher._anyOfIndices = Merge(indices);
            return matcher;
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params IMatcher<TEntity>[] matchers)
        {
            return AnyOf(IndicesOf(matchers));
        }

        public bool Matches(TEntity entity)
        {
            return (_allOfIndices == null || entity.HasComponents(_allOfIndices))
                && (_anyOfIndices == null || entity.HasAnyComponent(_anyOfIndices));
        }

        public override bool Equals(object obj)
        {
            var other = obj as Matcher<TEntity>;
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            return SameIndices(_allOfIndices, other._allOfIndices)
                && SameIndices(_anyOfIndices, other._anyOfIndices);
        }

        public override int GetHashCode()
        {
            if (!_isHashCached)
            {
                _hash = GetType().GetHashCode();
                _hash = Hash(_hash, 1, _allOfIndices);
                _hash = Hash(_hash, 2, _anyOfIndices);
                _isHashCached = true;
            }
            return _hash;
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
    }
}
