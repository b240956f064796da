/*
 * Solves Towers of Hanoi for three disks and has a Fischertechnik robot carry out each move.
 * Action opens the controller, homes the robot, runs the recursive moves and closes the
 * controller, in that order. robPos, the column position in motor pulses, is the shared state that
 * every rotation reads and updates.
 */
using System;
using FishFaceTX; // FischertechnikDLL genutzt

namespace HanoiTower
{
    class HanoiTower
    {
        HanoiRobot hr;

        static void Main(string[] args)
        {
            HanoiTower ht = new HanoiTower();
            ht.Action();
        }

        void Action()
        {
            hr = new HanoiRobot();
            Console.WriteLine("--- Main gestartet         ---");
            Console.WriteLine("--- Beenden : Escape-Taste ---");

            hr.OpenController("COM4");

            Console.WriteLine("Fährt auf Grundstellung");
            hr.Grundstellung();

            Console.WriteLine("Bei der Arbeit");
            // Positions 2, 22 and 38 are pulse counts on the column; three disks take 2^3 - 1 = 7
            // moves, the first from 2 to 38.
            Hanoi(3, 2, 22, 38);

            Console.WriteLine("--- FINIS ---");
            hr.CloseController();
            Console.WriteLine("--- RETURN Taste drücken ---");
            Console.ReadLine();
        }

        // TAnf == Startposition , TMit == Zwischenposition , TEnd == Zielposition
        private void Hanoi(int n, int TAnf, int TMit, int TEnd)
        {
            if (n == 1)
            {
                Console.WriteLine("Scheibe {0:0} : von {1:00} nach {2:00}", n, TAnf, TEnd);
                hr.Ziehe(TAnf, TEnd);
            }
            else
            {
                // Swapping TMit and TEnd parks the n-1 smaller disks on the middle peg so disk n
                // can move; the second call stacks them back onto it.
                Hanoi(n - 1, TAnf, TEnd, TMit);
                Console.WriteLine("Scheibe {0:0} : von {1:00} nach {2:00}", n, TAnf, TEnd);
                hr.Ziehe(TAnf, TEnd);
                Hanoi(n - 1, TMit, TAnf, TEnd);
            }
        }

        class HanoiRobot : FishFace
        {
            const int SpeedFull = 512; // auf Vollgas stellen

            const Mot mSaule = Mot.M1;  // Motor Drehsäule
            const Mot mArm = Mot.M2;  // Motor Arm höhe
            const Unv iArmOben = Unv.I3;  // Endtaster Arm oben
            const Unv iArmUnten = Unv.I4;  // Endtaster Arm unten
            const Out oGreifer = Out.O5;  // Elektromagnet Greifer

            /// <summary>
            /// SauleNach turns by the difference to this value, so Grundstellung must set it before
            /// any Ziehe.
            /// </summary>
            private int robPos;

            /// <summary>
            /// 9999 sends SauleNach into its left branch, turning left for up to 9999 pulses toward
            /// 0, with the magnet off and the arm already up.
            /// </summary>
            public void Grundstellung()
            {
                // Elektormagnet Greifer OFF
                SetLamp(oGreifer, Dir.Off);
                // Arm heben
                ArmHeben();
                // unbekannte Position
                robPos = 9999;
                // auf Grundstellung bringen
                SauleNach(0);
            }

            /// <summary>
            /// The arm is raised before every turn; the magnet is switched on while down at von and
            /// off while down at nach.
            /// </summary>
            public void Ziehe(int von, int nach)
            {
                // auf startposition fahren
                SauleNach(von);
                // Arm senken
                ArmSenken();
                // Elektormagnet Greifer ON
                SetLamp(oGreifer, Dir.Left);
                // Arm heben
                ArmHeben();
                // auf zielposition fahren
                SauleNach(nach);
                // Arm senken
                ArmSenken();
                // Elektormagnet Greifer OFF
                SetLamp(oGreifer, Dir.Off);
                // Arm heben
                ArmHeben();
            }

            /// <summary>
            /// Equal positions take the left branch with zero pulses.
            /// </summary>
            private void SauleNach(int zielPos)
            {
                if (robPos < zielPos)
                {
                    StartRobMotor(mSaule, Dir.Right, SpeedFull, zielPos - robPos);
                    robPos = zielPos + WaitForMotor(mSaule);
                }
                else
                {
                    StartRobMotor(mSaule, Dir.Left, SpeedFull, robPos - zielPos);
                    // A left turn stopped early stands above the target by the pulses left.
                    robPos = zielPos + WaitForMotor(mSaule);
                }
            }

            /// <summary>
            /// ArmHeben works the same way, turning right until the upper switch reports true.
            /// </summary>
            private void ArmSenken()
            {
                SetMotor(mArm, Dir.Left);
                WaitForInput(iArmUnten, true);
                SetMotor(mArm, Dir.Off);
            }

            private void ArmHeben()
            {
                SetMotor(mArm, Dir.Right);
                WaitForInput(iArmOben, true);
                SetMotor(mArm, Dir.Off);
            }
        }
    }
}
