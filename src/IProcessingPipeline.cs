/*
 * Declares a whole pipeline that maps one input to one outcome, with the same call shape as a
 * single step.
 */
using System.Threading;
using System.Threading.Tasks;

namespace WellaVo.Processing.Pipeline.Abstractions
{
    public interface IProcessingPipeline<TIn, TOut>
    {
        ValueTask<StepOutcome<TOut>> ProcessAsync(
            TIn input,
            IPipelineContext context,
            CancellationToken cancellationToken);
    }
}
