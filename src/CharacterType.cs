/// <summary>
/// Player or enemy, set by reflection on CharacterScript in GameScene.
/// </summary>
enum CharacterType
{
    Player,
    Enemy
}
