/*
 * Declares a step that handles a whole input list in one asynchronous call and returns a list of
 * outcomes.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace WellaVo.Processing.Pipeline.Abstractions
{
    public interface IBatchAwareStep<TIn, TOut>
    {
        Task<IReadOnlyList<StepOutcome<TOut>>> InvokeBatchAsync(
            IReadOnlyList<TIn> inputs,
            IPipelineContext context,
            CancellationToken cancellationToken);
    }
}
