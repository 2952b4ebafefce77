/// <summary>
/// A character that is updated and can be given damage.
/// </summary>
interface ICharacter
{
    void Update();

    void GiveDamage(float damage);
}
