/*
 * Parses each command-line argument as an integer, drops the ones that fail to parse, and gathers
 * the rest in a concurrent bag that is passed as the pipeline context. It then prints them in
 * ascending order, so the arguments 3 x 1 print kept 1, 3.
 */
#:project ../src/WellaVo.Processing.Pipeline.Abstractions.csproj
using WellaVo.Processing.Pipeline.Abstractions;

var kept = new KeptNumbers();
var pipeline = new ProcessingPipeline<string, int>(new ParseStep()).Then(new KeepStep());
await new BatchPipelineExecutor<string, int>().ProcessBatchAsync(
    args, pipeline, kept, new PipelineExecutionOptions(), default);
Console.WriteLine("kept " + string.Join(", ", kept.Order()));

class KeptNumbers : System.Collections.Concurrent.ConcurrentBag<int>, IPipelineContext
{
}

class ParseStep : IPipelineStep<string, int>
{
    public ValueTask<StepOutcome<int>> InvokeAsync(
        string input,
        IPipelineContext context,
        CancellationToken cancellationToken)
        => new(int.TryParse(input, out var number) ? StepOutcome<int>.Continue(number) : StepOutcome<int>.Abort());
}

class KeepStep : IPipelineStep<int, int>
{
    public ValueTask<StepOutcome<int>> InvokeAsync(
        int input,
        IPipelineContext context,
        CancellationToken cancellationToken)
    {
        ((KeptNumbers)context).Add(input);
        return new(StepOutcome<int>.Continue(input));
    }
}
