/*
 * Runs one pipeline over every input of a batch through Parallel.ForEachAsync. All concurrent
 * items share one context, so that context must tolerate parallel use, and each item's outcome,
 * aborts included, is discarded.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace WellaVo.Processing.Pipeline.Abstractions
{
    public class BatchPipelineExecutor<TIn, TOut> : IBatchPipelineExecutor<TIn, TOut>
    {
        public Task ProcessBatchAsync(
            IReadOnlyList<TIn> inputs,
            IProcessingPipeline<TIn, TOut> pipeline,
            IPipelineContext context,
            PipelineExecutionOptions options,
            CancellationToken cancellationToken)
            => Parallel.ForEachAsync(
                inputs,
                new ParallelOptions
                {
                    MaxDegreeOfParallelism = options.IsSequential ? 1 : options.MaxDegreeOfParallelism,
                    CancellationToken = cancellationToken
                },
                async (input, token) => await pipeline.ProcessAsync(input, context, token));
    }
}
