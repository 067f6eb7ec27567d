using System;

namespace ViewControllers
{
    /// <summary>
    /// Pairs a factory of an empty view entity with the method that fills it from a model object.
    /// </summary>
    public class ObjectMapper<TSource, TEntity>
    {
        private readonly Func<TSource, TEntity> _create;
        private readonly Action<TEntity, TSource> _fill;

        public ObjectMapper(Func<TSource, TEntity> create, Action<TEntity, TSource> fill)
        {
            _create = create;
            _fill = fill;
        }

        /// <summary>
        /// A new view entity filled from the source.
        /// </summary>
        public TEntity Create(TSource source)
        {
            TEntity entity = _create(source);
            _fill(entity, source);
            return entity;
        }

        /// <summary>
        /// Fills an existing view entity again from its source.
        /// </summary>
        public void Fill(TEntity entity, TSource source)
        {
            _fill(entity, source);
        }
    }
}
