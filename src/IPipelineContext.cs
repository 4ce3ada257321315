/*
 * Empty marker for the state that every step of a run receives.
 */
namespace WellaVo.Processing.Pipeline.Abstractions
{
    public interface IPipelineContext
    {
    }
}
