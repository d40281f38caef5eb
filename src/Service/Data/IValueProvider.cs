/*
 * A float source read directly with GetValue or via HasValueChanged, which outputs it.
 */
namespace Service.Data {
    public interface IValueProvider {
        bool HasValueChanged(out float data);
        float GetValue();
    }
}
