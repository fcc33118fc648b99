// Stand-in for the CodeStage Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): ObscuredFloat, a float kept in memory in disguise; here it simply keeps the float.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredFloat
    {
        readonly float value;

        ObscuredFloat(float value) { this.value = value; }

        public static implicit operator ObscuredFloat(float value) => new ObscuredFloat(value);
        public static implicit operator float(ObscuredFloat value) => value.value;
    }
}
