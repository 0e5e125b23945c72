/*
 * Holds one event per message type, created on first use by On, together with a raiser that casts
 * an incoming message to that type. HandleInbound looks the raiser up by the message's runtime
 * type. Calling On again for a type returns the same event, so subscribers add up on it.
 */
using System;
using System.Collections.Generic;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Pipelines;
using Core.Container.Attributes;

namespace Common.Connection.Handlers.Inbound
{
    /// <summary>
    /// Raises a message to the subscribers of its exact type; a message no one asked for ends here.
    /// Subscribe before the pipeline runs.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IFinalInboundHandler))]
    public sealed class FinalInboundHandler : IFinalInboundHandler
    {
        private readonly Dictionary<Type, object> _events = new Dictionary<Type, object>();
        private readonly Dictionary<Type, Action<IInboundPipelineMessage>> _raisers = new Dictionary<Type, Action<IInboundPipelineMessage>>();

        public InboundMessageEvent<TMessage> On<TMessage>() where TMessage : IInboundPipelineMessage
        {
            if (!_events.TryGetValue(typeof(TMessage), out var messageEvent))
            {
                var newEvent = new InboundMessageEvent<TMessage>();
                _events.Add(typeof(TMessage), messageEvent = newEvent);
                // The raiser captures the typed event, so HandleInbound can raise it without
                // knowing TMessage.
                _raisers.Add(typeof(TMessage), message => newEvent.Raise((TMessage) message));
            }

            return (InboundMessageEvent<TMessage>) messageEvent;
        }

        public void HandleInbound(IInboundPipelineMessage message, IPipeline pipeline, Action<IInboundPipelineMessage> next)
        {
            // Subscribers of a base class or interface of the message's type are skipped. next is
            // never called, so no handler after this one gets anything.
            if (_raisers.TryGetValue(message.GetType(), out var raise))
            {
                raise(message);
            }
        }
    }
}
