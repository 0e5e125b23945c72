namespace Core.Binding.Core
{
    // The binding layer's core services (dispatching, binding contexts). The view models import
    // this namespace but call nothing from it yet, so it holds no type.
}
