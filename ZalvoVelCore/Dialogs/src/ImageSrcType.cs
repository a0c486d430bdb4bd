namespace ZalvoVel
{
    /// <summary>
    /// 挿絵画像ソース種別
    /// </summary>
    internal enum ImageSrcType
    {
        /// <summary>
        /// 挿絵ソースのない時
        /// </summary>
        none = 0,

        /// <summary>
        /// ローカルな挿絵画像ファイルパスを表す値
        /// </summary>
        local,

        /// <summary>
        /// URLを表す値
        /// </summary>
        url,

        /// <summary>
        /// 画像データを表す値
        /// </summary>
        dataImage
    }
}
