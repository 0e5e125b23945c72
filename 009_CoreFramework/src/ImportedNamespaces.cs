// Namespaces that the assembly modules import and that hold no type of this build yet.
namespace Core.Framework.Interfaces.Services { }
namespace Core.Framework.Services.Abstract { }
namespace Core.Framework.Tasks { }
