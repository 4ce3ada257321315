/*
 * Represents a step result as either Continue with a value or Abort without one, created only
 * through the two factory methods.
 */
namespace WellaVo.Processing.Pipeline.Abstractions
{
    public enum StepOutcomeKind
    {
        Continue,
        Abort
    }

    /// <summary>
    /// A default instance has Kind zero, which reads as Continue with a default Value.
    /// </summary>
    public readonly struct StepOutcome<TOut>
    {
        private StepOutcome(StepOutcomeKind kind, TOut value)
        {
            Kind = kind;
            Value = value;
        }

        public StepOutcomeKind Kind { get; }

        public TOut Value { get; }

        public static StepOutcome<TOut> Continue(TOut value)
            => new StepOutcome<TOut>(StepOutcomeKind.Continue, value);

        public static StepOutcome<TOut> Abort()
            => new StepOutcome<TOut>(StepOutcomeKind.Abort, default!);

        public bool IsContinue => Kind == StepOutcomeKind.Continue;
        public bool IsAbort => Kind == StepOutcomeKind.Abort;
    }
}
