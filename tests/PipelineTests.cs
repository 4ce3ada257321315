/*
 * Checks that a two-step pipeline forwards values and stops at an abort, and that the batch
 * executor keeps to sequential mode and the parallelism limit. The test class itself serves as the
 * context, and a private Step adapter turns a lambda into a step that ignores context and token.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace WellaVo.Processing.Pipeline.Abstractions
{
    public class PipelineTests : IPipelineContext
    {
        [Fact]
        public async Task ChainPassesValuesOnAndStopsAtAbort()
        {
            var secondStepRuns = 0;
            var pipeline = new ProcessingPipeline<int, int>(new Step(input =>
                    new(input < 0 ? StepOutcome<int>.Abort() : StepOutcome<int>.Continue(input + 1))))
                .Then(new Step(input =>
                {
                    secondStepRuns++;
                    return new(StepOutcome<int>.Continue(input * 10));
                }));

            // 2 becomes 3 in the first step, then 30 in the second.
            Assert.Equal(30, (await pipeline.ProcessAsync(2, this, default)).Value);
            // -1 aborts in the first step, so the counter keeps only the one run from the call
            // above.
            Assert.True((await pipeline.ProcessAsync(-1, this, default)).IsAbort);
            Assert.Equal(1, secondStepRuns);
        }

        [Theory]
        [InlineData(true, 1)]
        [InlineData(false, 3)]
        public async Task ExecutorKeepsToTheOptions(bool isSequential, int expectedMostAtOnce)
        {
            var items = new[] { 1, 2, 3, 4, 5, 6 };
            var seen = new ConcurrentDictionary<int, int>();
            var running = 0;
            var pipeline = new ProcessingPipeline<int, int>(new Step(async input =>
            {
                // Each item records how many items were running when it started, and the delay
                // keeps items overlapping long enough for the limit of 3 to be reached.
                seen[input] = Interlocked.Increment(ref running);
                await Task.Delay(50);
                Interlocked.Decrement(ref running);
                return StepOutcome<int>.Continue(input);
            }));
            var options = new PipelineExecutionOptions { IsSequential = isSequential, MaxDegreeOfParallelism = 3 };

            await new BatchPipelineExecutor<int, int>().ProcessBatchAsync(items, pipeline, this, options, default);

            // Every item was processed, and the largest recorded count equals the allowed
            // concurrency.
            Assert.Equal(items, seen.Keys.Order());
            Assert.Equal(expectedMostAtOnce, seen.Values.Max());
        }

        private class Step(Func<int, ValueTask<StepOutcome<int>>> invoke) : IPipelineStep<int, int>
        {
            public ValueTask<StepOutcome<int>> InvokeAsync(
                int input,
                IPipelineContext context,
                CancellationToken cancellationToken)
                => invoke(input);
        }
    }
}
