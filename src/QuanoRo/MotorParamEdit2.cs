/*
 * The motor settings editor on the tabs of FormMotorParamXYZA.
 */
namespace QuanoRo
{
    public class MotorParamEdit2 : MotorParamEdit
    {
    }
}
