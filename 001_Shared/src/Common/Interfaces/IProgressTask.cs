/*
 * Declares asynchronous work that reports progress while running and says whether it supports
 * cancellation.
 */
using System.Threading.Tasks;
using System.Threading;
using System;
using Shared.Common.Common;

namespace Shared.Common.Interfaces;

public interface IProgressTask
{
    bool SupportsCancellation { get; }

    Task ExecuteAsync(IProgress<ProgressReport> progress, CancellationToken cancellationToken);
}
