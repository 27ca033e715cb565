/*
 * Declares delegate types for encoder-position and motor-coordinate change notifications.
 */
using UimMotorInterface;
using System.Windows.Forms;
using LorroviaTool;
using Mpc08Interface;
using QuanoRo.Motor.Uim;

namespace QuanoRo
{
    public delegate void OnDelegateEncoderPosChanged(int nPos);
    public delegate void OnDelegateMotorCoorChanged();
}
