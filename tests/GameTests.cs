using System;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class GameTests
{
    ITestOutputHelper o; public GameTests(ITestOutputHelper o){this.o=o;}
    static GameController Gc { get { return GameController.Instance(); } }

    // waits for the aim, presses, draws, steers the hit onto target centre + off, releases; returns the shown result
    string Shoot(float dx = 0, float dy = 0)
    {
        for (int i = 0; i < 300 && Gc.arrowState != GameState.Idle; i++) Host.Frame();
        Host.Press(480, 320);
        Host.Wait(0.5f);
        Vector3 eye = Camera.main.transform.position;
        int n = 0;
        for (; n < 300; n++)
        {
            Vector3 t = Gc.targetTransform.position + new Vector3(dx, dy, 0);
            Vector3 s = PlayerAiming.Instance().getLastAimDirection();
            Vector3 e = t - (eye + (s - eye) * ((t.z - eye.z) / (s.z - eye.z)));
            if (e.magnitude < 0.004f) break;
            Vector3 d = e * (5000f / t.z);
            if (n % 5 == 0) o.WriteLine(n + " e " + e.x + "," + e.y + " s " + s.x + "," + s.y + "," + s.z + " st " + Gc.arrowState + " eye " + eye.x + "," + eye.y + "," + eye.z);
            Host.Move(480 + Mathf.Clamp(d.x, -250, 250), 320 + Mathf.Clamp(d.y, -250, 250));
        }
        Host.Release();
        Host.Wait(1.5f);
        o.WriteLine("frames " + n + " state " + Gc.arrowState + " result " + TestGame.Label("shoot_result"));
        return TestGame.Label("shoot_result");
    }

    [Fact]
    public void Explore()
    {
        TestGame.Start(2, () => { GameVar.gameMode = GameMode.Single; GameVar.levelBig = 0; GameVar.levelSmall = 1; });
        TestGame.Do("click panelGameBegin/panel/BtOK");
        Shoot();
        o.WriteLine(TestGame.Do("show"));
        o.WriteLine("state " + GameController.Instance().arrowState);
    }
}
