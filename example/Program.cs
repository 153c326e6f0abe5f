/*
 * Collects command-line arguments into one container-registered string list, then resolves and
 * prints it.
 */
using HyperCube.Server.Core.Extensions;
using Microsoft.Extensions.DependencyInjection;

var services = new ServiceCollection();
foreach (var arg in args) services.AddToRegisterTypedList(arg);

foreach (var item in services.BuildServiceProvider().GetRequiredService<List<string>>())
    Console.WriteLine(item);
