using Microsoft.Extensions.DependencyInjection;

namespace HyperCube.Server.Core.Extensions;

/// <summary>
/// Extends the IServiceCollection interface with functionality for registering multiple instances
/// of a typed entity in the dependency injection container.
/// </summary>
public static class RegisterTypedListMethodEx
{
    /// <summary>
    /// Adds an instance of a specified entity to the service collection. If the list of the entity type
    /// is already registered, the entity is added to the existing list; otherwise, a new list is created
    /// and registered as a singleton.
    /// </summary>
    /// <typeparam name="TListEntity">The type of entity being added to the service collection.</typeparam>
    /// <param name="services">The service collection to which the entity will be added.</param>
    /// <param name="entity">The entity instance to be added.</param>
    /// <returns>The service collection with the entity registered.</returns>
    public static IServiceCollection AddToRegisterTypedList<TListEntity>(this IServiceCollection services,
        TListEntity entity)
    {
        ArgumentNullException.ThrowIfNull(services);
        if (entity == null) throw new ArgumentNullException(nameof(entity));

        // Matches on the exact closed type List<TListEntity>, so items of a derived type go into
        // their own separate list.
        var existingModule = services
            .FirstOrDefault(x => x.ServiceType == typeof(List<TListEntity>));

        if (existingModule != null)
        {
            // Assumes the first match was registered as an instance; a factory or type
            // registration leaves ImplementationInstance null and this cast or Add fails.
            var modules = (List<TListEntity>)existingModule.ImplementationInstance!;
            // Adding to the already registered instance needs no new descriptor, and duplicates
            // are kept.
            modules.Add(entity);
        }
        else
        {
            var modules = new List<TListEntity> { entity };
            // AddSingleton(instance) stores this list as ImplementationInstance, which later calls
            // read back.
            services.AddSingleton(modules);
        }

        return services;
    }
}
