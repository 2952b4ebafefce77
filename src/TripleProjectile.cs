using UnityEngine;

class TripleProjectile : BasicProjectile
{
    /// <summary>
    /// Three basic shots: one along Direction and one 15 degrees to each side.
    /// </summary>
    public override void Launch()
    {
        for (int angle = -15; angle <= 15; angle += 15)
        {
            var shot = new BasicProjectile();
            shot.Position = Position;
            shot.Direction = Quaternion.Euler(0, angle, 0) * Direction;
            shot.Launch();
        }
    }
}
