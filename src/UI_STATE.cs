/// <summary>
/// UI screens, popups and overlays with int values from NONE at 0 to POPUP_DRESS_SHOP at 35, each
/// one above the last with no gaps. Most entries are popups named POPUP_. Message boxes come in
/// one-, two- and three-button forms, and the two-button form has buy and info variants.
/// </summary>
public enum UI_STATE : int
{
    NONE = 0,

    TOUCH = 1,

    MAIN = 2,

    MAIN_DAY = 3,

    MAIN_LIST = 4,

    MAIN_BUTTON = 5,

    MENU_BUTTON = 6,

    POPUP_SKILLTREE = 7,

    POPUP_EQUIP = 8,

    POPUP_EQUIP_INFO = 9,

    POPUP_OPTION = 10,

    POPUP_LANGUAGE = 11,

    POPUP_MESSAGEBOX_ONEBUTTON = 12,

    POPUP_MESSAGEBOX_TWOBUTTON = 13,

    POPUP_MESSAGEBOX_TWOBUTTON_BUY = 14,

    POPUP_MESSAGEBOX_TWOBUTTON_INFO = 15,

    POPUP_MESSAGEBOX_THREEBUTTON = 16,

    POPUP_REWARD = 17,

    POPUP_ACHIEVEMENT = 18,

    NET_LOADING = 19,

    POPUP_FACEBOOK = 20,

    POPUP_EXPEDITION = 21,

    POPUP_EXPEDITION_START = 22,

    POPUP_EXPEDITION_RANK = 23,

    POPUP_EXPEDITION_PRIZE = 24,

    POPUP_RANK = 25,

    POPUP_DRONE_BOX = 26,

    POPUP_DAILYGIFT = 27,

    POPUP_CHARACTER = 28,

    POPUP_SURVIVAL = 29,

    SURVIVAL_MENU_BUTTON = 30,

    MAIN_SURVIVAL = 31,

    TUTORIAL_POINTER = 32,

    POPUP_FLAG = 33,

    POPUP_RATE = 34,

    POPUP_DRESS_SHOP = 35,
}
