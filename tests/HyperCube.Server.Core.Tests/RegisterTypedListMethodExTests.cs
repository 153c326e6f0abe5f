/*
 * Checks that chained additions share one registered list in insertion order, and that a null
 * entity or collection throws.
 */
using HyperCube.Server.Core.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace HyperCube.Server.Core.Tests;

public class RegisterTypedListMethodExTests
{
    [Fact]
    public void EntitiesAddedInARowAreServedAsOneList()
    {
        var services = new ServiceCollection();
        services.AddToRegisterTypedList("first").AddToRegisterTypedList("second");

        var list = services.BuildServiceProvider().GetRequiredService<List<string>>();

        Assert.Equal(new[] { "first", "second" }, list);
        // A single descriptor shows the second call reused the first registration.
        Assert.Single(services);
    }

    [Fact]
    public void NullArgumentsThrow()
    {
        // The explicit type argument is needed because a bare null gives nothing to infer from.
        Assert.Throws<ArgumentNullException>(() => new ServiceCollection().AddToRegisterTypedList<string>(null!));
        Assert.Throws<ArgumentNullException>(() => ((IServiceCollection)null!).AddToRegisterTypedList("x"));
    }
}
