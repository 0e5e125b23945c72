using System.Collections.Generic;

namespace Core.Binding.BindingContext
{
    public class MvxBindingContextStack<TContext> : IMvxBindingContextStack<TContext>
    {
        private readonly Stack<TContext> _stack = new Stack<TContext>();

        public TContext Current => _stack.Count == 0 ? default : _stack.Peek();

        public void Push(TContext context)
        {
            _stack.Push(context);
        }

        public TContext Pop()
        {
            return _stack.Pop();
        }
    }
}
