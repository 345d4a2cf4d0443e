/*
 * Contract for a weather source that returns its report as text.
 */
namespace Selrerex.WX.Framework.Repository
{
    public interface IWeather
    {
        string GetWeather();
    }
}
