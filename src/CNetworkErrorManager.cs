using System;

public sealed class CNetworkErrorManager
{
    //  확인 버튼 클릭시 다르게 처리하기위한 델리게이트
    static Action callback_positive;
    static Action callback_negative;

    /// <summary>
    /// USER failures show a retry popup. A SYSTEM failure on login or serverinfo switches to
    /// offline play, and any other SYSTEM uri shows a notice.
    /// </summary>
    public static void on_network_error(CApiRequest request)
    {
        switch (request.request_owner)
        {
        //  서버로 부터 받아 데이터가 없는 경우
        //  1. 유저 정보 수정시도
        //  2. 제조
        //  3. 강화 등등 
        //  네트워크 이슈로 인한 간헐적인 오류이기 때문에 다시 시도하라는 팝업을 노출
        case CApiRequest.REQUEST_OWNER.USER:
            show_error_popup();
            break;

        //  게임 시작(초기 서버 정보)
        //  1. login
        //  2. serverinfo
        case CApiRequest.REQUEST_OWNER.SYSTEM:
            if (request.uri.Equals("login"))
            {
                play_client_only();
                return;
            }
            else if (request.uri.Equals("serverinfo"))
            {
                play_client_only();
                return;
            }
            CMain.show_notice(Localization.Get("service_msg@2")); 
            break;
        }
    }

    /// <summary>
    /// Local save data takes the place of the server data, then the client scene loads.
    /// </summary>
    static void play_client_only()
    {
        CSingletonMonobehaviour<CDataManager>.Instance.initialize();
        CSingletonMonobehaviour<CDataManager>.Instance.create_user_by_local_data();
        CSingletonMonobehaviour<CGameManager>.Instance.load_client_scene();
    }

    static void show_error_popup()
    {
        //  팝업 버튼 이벤트에 대한 처리를 각각 다르게 주어야 할 경우 (YES or NO) 콜백 함수를 넘겨준다.
        CMessageBoxOneButton.callback_negative = () =>
        {
        };

        CMessageBoxOneButton.callback_positive = () =>
        {
        };

        string title = Localization.Get("popup_onebutton/title@network_error");
        string msg = Localization.Get("popup_onebutton/txt@network_error");
        string button_title = Localization.Get("button_ok");

        CMessageBoxOneButton.show(title, msg, button_title);
    }
}
