using Mono.Addins;

[assembly: Addin("IxsaRio.Model", "1.0")]
[assembly: AddinDependency("IxsaRio.Basic", "1.0")]
