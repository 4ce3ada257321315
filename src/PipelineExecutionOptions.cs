/*
 * Holds settings for running a batch: a parallelism cap and a sequential switch.
 */
using System;

namespace WellaVo.Processing.Pipeline.Abstractions
{
    public class PipelineExecutionOptions
    {
        public int MaxDegreeOfParallelism { get; set; } = Environment.ProcessorCount;

        public bool IsSequential { get; set; } = false;
    }
}
