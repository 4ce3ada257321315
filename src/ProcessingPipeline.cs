/*
 * Composes typed steps into one asynchronous delegate. The constructor wraps the first step, and
 * each Then wraps the current delegate with the next step, returning a new pipeline and leaving
 * the receiver unchanged. ProcessAsync just calls that delegate with the shared context and token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace WellaVo.Processing.Pipeline.Abstractions
{
    public class ProcessingPipeline<TIn, TOut> : IProcessingPipeline<TIn, TOut>
    {
        private readonly Func<TIn, IPipelineContext, CancellationToken, ValueTask<StepOutcome<TOut>>> chain;

        public ProcessingPipeline(IPipelineStep<TIn, TOut> step)
            : this(step.InvokeAsync)
        {
        }

        private ProcessingPipeline(Func<TIn, IPipelineContext, CancellationToken, ValueTask<StepOutcome<TOut>>> chain)
            => this.chain = chain;

        public ProcessingPipeline<TIn, TNext> Then<TNext>(IPipelineStep<TOut, TNext> step)
            => new(async (input, context, cancellationToken) =>
            {
                var outcome = await chain(input, context, cancellationToken);
                // An abort skips all later steps: in A.Then(B).Then(C), an abort from A comes back
                // as Abort from each wrapper, and neither B nor C runs.
                return outcome.IsAbort
                    ? StepOutcome<TNext>.Abort()
                    : await step.InvokeAsync(outcome.Value, context, cancellationToken);
            });

        public ValueTask<StepOutcome<TOut>> ProcessAsync(
            TIn input,
            IPipelineContext context,
            CancellationToken cancellationToken)
            => chain(input, context, cancellationToken);
    }
}
