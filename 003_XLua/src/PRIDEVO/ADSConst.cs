using UnityEngine;

namespace PRIDEVO
{
    /// <summary>
    /// Numbered from get = 0 in declaration order; inserting or reordering members shifts every
    /// later value.
    /// </summary>
    public enum ADSActionType
    {
        get = 0,//获取广告数据
        buffer,//缓存广告数据
        show,//展示广告
        click,//点击广告
        install,//安装/用户访问推广应用（落地页）
        pageIn,//暂停
        pageOut,//恢复

        playOver,//播放完成
        palySkip,//播放跳过，中途结束
    }

    public enum ADSShowType
    {
        splash,//开屏
        inter,//插屏（暂时积分墙式）
        banner,//横幅
        video,//视频

        Float,//浮纹图标（落地页）
        moregame_butt_main_entry,//注入到app按钮（落地页）
        moregame_butt_game_own,//我们/游戏 品牌自己的按钮（落地页）
        moregame_promotion,//推荐游戏提升按钮（落地页）
    }
}
