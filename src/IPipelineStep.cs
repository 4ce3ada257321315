/*
 * Declares a single step that turns one input into an outcome, which either carries a value or
 * aborts.
 */
using System.Threading;
using System.Threading.Tasks;

namespace WellaVo.Processing.Pipeline.Abstractions
{
    public interface IPipelineStep<TIn, TOut>
    {
        ValueTask<StepOutcome<TOut>> InvokeAsync(
            TIn input,
            IPipelineContext context,
            CancellationToken cancellationToken);
    }
}
