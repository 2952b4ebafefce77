/// <summary>
/// Declares one method, HandleInput, for whatever steers a character.
/// </summary>
interface ICharacterController
{
    void HandleInput();
}
