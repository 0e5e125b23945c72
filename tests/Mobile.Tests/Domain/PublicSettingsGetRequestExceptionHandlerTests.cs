/*
 * Tests how PublicSettingsGetRequestExceptionHandlerBase sorts exceptions. A cancellation is
 * dropped silently. An HttpRequestException, or anything the subclass's CanBeSkipped accepts, gets
 * one "Error handled" info. Any other exception gets an info asking for a recheck plus one error
 * report. The recording reporter keeps the message texts so their exact order can be asserted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Xunit;

namespace Mobile.Tests.Domain
{
    public class PublicSettingsGetRequestExceptionHandlerTests
    {
        /// <summary>
        /// Keeps only the message texts: InfoException drops its exception and files the text with
        /// the infos.
        /// </summary>
        private sealed class RecordingErrorReporter : IErrorReporter
        {
            public readonly List<string> Infos = new List<string>();
            public readonly List<string> Errors = new List<string>();

            public void Info(string message) => Infos.Add(message);
            public void InfoException(Exception exception, string message) => Infos.Add(message);

            public void Error(string message) => Errors.Add(message);
        }

        /// <summary>
        /// The app's handler skips I/O failures as well; the base decides the rest.
        /// </summary>
        private sealed class Handler : PublicSettingsGetRequestExceptionHandlerBase
        {
            public Handler(IErrorReporter errorReporter) : base(errorReporter)
            {
            }

            /// <summary>
            /// Adds IOException to the exceptions the base already lets pass with only an info.
            /// </summary>
            protected override bool CanBeSkipped(Exception exception) => exception is IOException;
        }

        [Fact]
        public void CancelledIsIgnoredSkippedIsLoggedAndOtherIsReported()
        {
            var reporter = new RecordingErrorReporter();
            var handler = new Handler(reporter);

            // A cancelled request leaves no log at all.
            handler.Handle(new TaskCanceledException());
            Assert.Empty(reporter.Infos);

            handler.Handle(new HttpRequestException());
            handler.Handle(new IOException());
            Assert.Equal(new[] { "Error handled", "Error handled" }, reporter.Infos);
            Assert.Empty(reporter.Errors);

            handler.Handle(new FormatException());
            // The third info belongs to the FormatException, which is neither cancelled nor
            // skippable.
            Assert.Equal("Error handled, Please, recheck.", reporter.Infos[2]);
            Assert.Single(reporter.Errors);
        }
    }
}
