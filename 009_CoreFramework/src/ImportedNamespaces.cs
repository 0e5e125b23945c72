// Namespaces that the assembly modules or other files import and that hold no type of this build yet.
namespace Core.Framework.Interfaces.Services { }
namespace Core.Framework.Services.Abstract { }
namespace Core.Framework.Tasks { }
namespace Core.Framework.Extension.Validator.Ensure { }
