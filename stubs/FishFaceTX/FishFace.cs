// Stand-in for the FishFaceTX library of the fischertechnik ROBO TX Controller and the robot it drives.
// No port is opened; only the members HanoiTower calls are here, and the simulated motors reach their goal at once.
namespace FishFaceTX
{
    public enum Mot { M1, M2 }
    public enum Unv { I3, I4 }
    public enum Out { O5 }
    public enum Dir { Off, Left, Right }

    public class FishFace
    {
        public void OpenController(string port)
        {
        }

        public void CloseController()
        {
        }

        public void SetLamp(Out lamp, Dir direction)
        {
        }

        public void SetMotor(Mot motor, Dir direction)
        {
        }

        public void StartRobMotor(Mot motor, Dir direction, int speed, int count)
        {
        }

        // Pulses left of the count when the motor stops early, e.g. on its end switch;
        // the simulated motor always reaches its count.
        public int WaitForMotor(Mot motor)
        {
            return 0;
        }

        // The arm is already at the end switch it waits for.
        public void WaitForInput(Unv input, bool state)
        {
        }
    }
}
