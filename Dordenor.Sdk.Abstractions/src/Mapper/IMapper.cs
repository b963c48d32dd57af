/*
 * Declares an object mapper that either returns a new destination object or fills an existing one,
 * in both System.Type-based and generic forms.
 */
namespace Dordenor.Sdk.Abstractions.Mapper
{
    public interface IMapper
    {
        object Map(System.Type sourceType, System.Type destinationType, object source, bool isMainMap = true);
        /// <summary>
        /// The void overloads take a destination from the caller instead of returning one;
        /// isMainMap defaults to true in every overload.
        /// </summary>
        void Map(System.Type sourceType, System.Type destinationType, object source, object destination, bool isMainMap = true);
        TDestination Map<TSource, TDestination>(TSource source, bool isMainMap = true);
        void Map<TSource, TDestination>(TSource source, TDestination destination, bool isMainMap = true);
    }
}
