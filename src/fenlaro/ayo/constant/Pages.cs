/*
 * Lists two page identifiers, MAIN_MENU and GAME_PAGE, as enum values.
 */
namespace fenlaro.ayo.constant {
    public enum Pages
    {
        MAIN_MENU,
        GAME_PAGE
    }
}
