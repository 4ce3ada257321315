/*
 * Declares an executor that runs a list of inputs through a pipeline under given options and
 * context; its task returns no per-input results.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace WellaVo.Processing.Pipeline.Abstractions
{
    public interface IBatchPipelineExecutor<TIn, TOut>
    {
        Task ProcessBatchAsync(
            IReadOnlyList<TIn> inputs,
            IProcessingPipeline<TIn, TOut> pipeline,
            IPipelineContext context,
            PipelineExecutionOptions options,
            CancellationToken cancellationToken);
    }
}
