// Namespaces that the assembly modules or other files import and that hold no type of this build yet.
namespace Mobile.Infrastructure.Instrumentation.Monitoring { }
