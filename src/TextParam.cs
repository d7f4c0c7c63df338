/*
 * Maps each LanguageManager.LanguageID value to a fixed display string for play and score labels,
 * video-reward and continue prompts, settings and store messages, and character and effect names.
 * Every public method takes the language id, switches over the same fifteen named cases and
 * returns a string literal. The default branch repeats the Eng literal, so any id outside those
 * cases still yields readable text. The class holds no state and needs no call order, and every
 * path returns a literal, so no method returns null, though a few cases return an empty string.
 * Several texts are halves of one phrase split across two methods, and many carry embedded '\n'
 * characters that fix their line layout.
 */
using UnityEngine;
using LanguageID = LanguageManager.LanguageID;

/// <summary>
/// Static, so callers reach each lookup without an instance. Adding a LanguageID value means adding
/// a case to every method below: a value with no case lands in default and silently returns the Eng
/// literal instead of failing, so a missed method shows up only as untranslated text on screen.
/// </summary>
public static class TextParam
{
    /// <summary>
    /// Equals the number of named case labels in each switch below, Eng through Ind, fifteen in
    /// all. None of the switches read this constant, so it and the case lists have to be kept in
    /// step by hand whenever a language is added or removed.
    /// </summary>
    public const int NUM_LANGUAGES = 15;
    
    /// <summary>
    /// Returns the label for the play action. Mal and Ind return the same literal here as in
    /// ReplayText, so for those two ids play and replay read identically. Por and BPor also share
    /// one literal in this method.
    /// </summary>
    public static string PlayText(LanguageID langID)
    {
        // The switch matches on the enum value itself. A C# enum variable can hold any number of
        // its underlying type, so an id with no case here, for example one made by casting an
        // out-of-range number, reaches default rather than throwing.
        switch ( langID )
        {
            case LanguageID.Eng:
                return "PLAY";
            case LanguageID.SChi:
                return "进入游戏";
            case LanguageID.TChi:
                return "進入遊戲";
            case LanguageID.Jpn:
                return "プレイ";
            case LanguageID.Kor:
                return "플레이";
            case LanguageID.Fra:
                return "JOUER";
            case LanguageID.Ger:
                return "SPIELEN";
            case LanguageID.Ita:
                return "GIOCA";
            case LanguageID.Por:
                return "JOGAR";
            case LanguageID.BPor:
                return "JOGAR";
            case LanguageID.Spa:
                return "JUGAR";
            case LanguageID.Rus:
                return "ИГРАТЬ";
            case LanguageID.Tha:
                return "เล่น";
            case LanguageID.Mal:
                return "MAIN";
            case LanguageID.Ind:
                return "MAIN";
            // Same literal as the Eng case: PlayText((LanguageID)99) skips all fifteen cases and
            // returns "PLAY", and every other method in this class behaves the same way with its
            // own Eng literal.
            default:
                return "PLAY";
        }
    }

    /// <summary>
    /// Label for the current score. Fra returns "SCORE", the same literal as Eng and default, and
    /// Mal and Ind share "SKOR". Each id still has its own case label, so changing one language's
    /// entry cannot alter another's.
    /// </summary>
    public static string ScoreText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "SCORE";
            case LanguageID.SChi:
                return "分数";
            case LanguageID.TChi:
                return "分數";
            case LanguageID.Jpn:
                return "スコア";
            case LanguageID.Kor:
                return "스코어";
            case LanguageID.Fra:
                return "SCORE";
            case LanguageID.Ger:
                return "PUNKTZAHL";
            case LanguageID.Ita:
                return "PUNTEGGIO";
            case LanguageID.Por:
                return "PONTUAÇÃO";
            case LanguageID.BPor:
                return "PONTUAÇÃO";
            case LanguageID.Spa:
                return "PUNTUACIÓN";
            case LanguageID.Rus:
                return "ОЧКИ";
            case LanguageID.Tha:
                return "คะแนน";
            case LanguageID.Mal:
                return "SKOR";
            case LanguageID.Ind:
                return "SKOR";
            default:
                return "SCORE";
        }
    }
    
    /// <summary>
    /// Label for the best score. SChi and TChi return the same characters here, unlike ScoreText
    /// where their literals differ. Por and BPor share one literal, and Ita, Por, BPor and Spa all
    /// end their entry with "MAX".
    /// </summary>
    public static string TopScoreText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "TOP SCORE";
            case LanguageID.SChi:
                return "最高得分";
            case LanguageID.TChi:
                return "最高得分";
            case LanguageID.Jpn:
                return "トップスコア";
            case LanguageID.Kor:
                return "최고 스코어";
            case LanguageID.Fra:
                return "MEILLEUR SCORE";
            case LanguageID.Ger:
                return "HIGHSCORE";
            case LanguageID.Ita:
                return "PUNTEGGIO MAX";
            case LanguageID.Por:
                return "PONTUAÇÃO MAX";
            case LanguageID.BPor:
                return "PONTUAÇÃO MAX";
            case LanguageID.Spa:
                return "PUNTUACIÓN MAX";
            case LanguageID.Rus:
                return "РЕКОРД";
            case LanguageID.Tha:
                return "คะแนนสูงสุด";
            case LanguageID.Mal:
                return "SKOR TERTINGGI";
            case LanguageID.Ind:
                return "SKOR TERTINGGI";
            default:
                return "TOP SCORE";
        }
    }
    
    /// <summary>
    /// Announcement for beating the top score. The last character differs by language: Spa's
    /// literal has no exclamation mark at all, Jpn ends with a full-width one, and SChi and TChi
    /// put a space before "!". Por and BPor share one literal, as do Mal and Ind.
    /// </summary>
    public static string NewTopScoreText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "A NEW HIGH SCORE!";
            case LanguageID.SChi:
                return "得分创新高 !";
            case LanguageID.TChi:
                return "得分創新高 !";
            case LanguageID.Jpn:
                return "トップスコアを更新！";
            case LanguageID.Kor:
                return "최고점수 달성!";
            case LanguageID.Fra:
                return "UN NOUVEAU MEILLEUR SCORE!";
            case LanguageID.Ger:
                return "EIN NEUER HIGHSCORE!";
            case LanguageID.Ita:
                return "UN NUOVO PUNTEGGIO MAX!";
            case LanguageID.Por:
                return "UMA NOVA PONTUAÇÃO MÁXIMA!";
            case LanguageID.BPor:
                return "UMA NOVA PONTUAÇÃO MÁXIMA!";
            case LanguageID.Spa:
                return "NUEVA PUNTUACIÓN ALTA";
            case LanguageID.Rus:
                return "НОВЫЙ РЕКОРД!";
            case LanguageID.Tha:
                return "ทำลายสถิติ!";
            case LanguageID.Mal:
                return "SKOR TINGGI YANG BARU!";
            case LanguageID.Ind:
                return "SKOR TINGGI YANG BARU!";
            default:
                return "A NEW HIGH SCORE!";
        }
    }
    
    /// <summary>
    /// First half of the coin-reward prompt that FreeCoinsText completes. For Eng the pair gives
    /// "Watch video for" and "FREE COINS". Each language splits its sentence at its own point, so
    /// an edit to one half of any entry needs the matching case of the other method checked with
    /// it.
    /// </summary>
    public static string WatchVideoCoinsText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Watch video for";
            case LanguageID.SChi:
                return "观赏影片以获";
            case LanguageID.TChi:
                return "觀賞影片以獲";
            case LanguageID.Jpn:
                return "ビデオを見て無料";
            case LanguageID.Kor:
                return "무료코인을 위해";
            case LanguageID.Fra:
                return "Regarder la vidéo pour";
            case LanguageID.Ger:
                return "Video ansehen für";
            case LanguageID.Ita:
                return "Guarda il video per";
            case LanguageID.Por:
                return "Vê vídeos e";
            case LanguageID.BPor:
                return "Assista ao vídeo para";
            case LanguageID.Spa:
                return "Ver video por";
            case LanguageID.Rus:
                return "Смотреть видео за";
            case LanguageID.Tha:
                return "ดูวิดีโอเพื่อรับเหรียญฟรี";
            case LanguageID.Mal:
                return "Tengok video untuk";
            case LanguageID.Ind:
                return "Tonton video untuk";
            default:
                return "Watch video for";
        }
    }
    
    /// <summary>
    /// Second half of the prompt begun by WatchVideoCoinsText. Por and BPor return different
    /// literals here although many other methods give them one. Mal and Ind differ too. The Eng
    /// entry is uppercase while the first half's Eng entry is mixed case.
    /// </summary>
    public static string FreeCoinsText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "FREE COINS";
            case LanguageID.SChi:
                return "得免费金币";
            case LanguageID.TChi:
                return "得免費金幣";
            case LanguageID.Jpn:
                return "でコインを獲得";
            case LanguageID.Kor:
                return "비디오를 시청";
            case LanguageID.Fra:
                return "des pièces gratis";
            case LanguageID.Ger:
                return "Gratismünzen";
            case LanguageID.Ita:
                return "ricevere monete gratis";
            case LanguageID.Por:
                return "recebe moedas";
            case LanguageID.BPor:
                return "moedas gratuitas";
            case LanguageID.Spa:
                return "tres monedas";
            case LanguageID.Rus:
                return "бесплатные монетки";
            case LanguageID.Tha:
                // Empty for Tha, not null, so for this id the prompt's visible text comes from
                // WatchVideoCoinsText alone.
                return "";
            case LanguageID.Mal:
                return "syiling percuma";
            case LanguageID.Ind:
                return "koin gratis";
            default:
                return "FREE COINS";
        }
    }

    /// <summary>
    /// Label for another round. Ger returns the same literal as its PlayText case, as Mal and Ind
    /// also do, so for those ids the two labels match. Ita and Por keep the Eng "REPLAY", while
    /// BPor has its own literal.
    /// </summary>
    public static string ReplayText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "REPLAY";
            case LanguageID.SChi:
                return "重玩";
            case LanguageID.TChi:
                return "重玩";
            case LanguageID.Jpn:
                return "リプレイ";
            case LanguageID.Kor:
                return "리플레이";
            case LanguageID.Fra:
                return "REJOUER";
            case LanguageID.Ger:
                return "SPIELEN";
            case LanguageID.Ita:
                return "REPLAY";
            case LanguageID.Por:
                return "REPLAY";
            case LanguageID.BPor:
                return "REPETIÇÃO";
            case LanguageID.Spa:
                return "REPETIR";
            case LanguageID.Rus:
                return "ПОВТОРИТЬ";
            case LanguageID.Tha:
                return "เล่นใหม่";
            case LanguageID.Mal:
                return "MAIN";
            case LanguageID.Ind:
                return "MAIN";
            default:
                return "REPLAY";
        }
    }
    
    /// <summary>
    /// Returns the name shown for the Lion Forest entry. Por and BPor share one literal, Mal and
    /// Ind share another, and SChi and TChi return different literals.
    /// </summary>
    public static string LionForestText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Lion Forest";
            case LanguageID.SChi:
                return "狮子林";
            case LanguageID.TChi:
                return "獅子林";
            case LanguageID.Jpn:
                return "ライオンフォレスト";
            case LanguageID.Kor:
                return "사자숲";
            case LanguageID.Fra:
                return "Léon Forest";
            case LanguageID.Ger:
                return "Löwenwald";
            case LanguageID.Ita:
                return "Leone della foresta";
            case LanguageID.Por:
                return "Leão da Floresta";
            case LanguageID.BPor:
                return "Leão da Floresta";
            case LanguageID.Spa:
                return "Bosque León";
            case LanguageID.Rus:
                return "Лесной Лев";
            case LanguageID.Tha:
                return "ป่าสิงโต";
            case LanguageID.Mal:
                return "Hutan Singa";
            case LanguageID.Ind:
                return "Hutan Singa";
            default:
                return "Lion Forest";
        }
    }
    
    /// <summary>
    /// Character name. Nine of the fifteen cases plus default return "Cubey" unchanged: Eng, Fra,
    /// Ger, Ita, Por, BPor, Spa, Mal and Ind. Only SChi, TChi, Jpn, Kor, Rus and Tha have a literal
    /// of their own.
    /// </summary>
    public static string CubeyText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Cubey";
            case LanguageID.SChi:
                return "可爱方块人";
            case LanguageID.TChi:
                return "可愛方塊人";
            case LanguageID.Jpn:
                return "キュービー";
            case LanguageID.Kor:
                return "큐비";
            case LanguageID.Fra:
                return "Cubey";
            case LanguageID.Ger:
                return "Cubey";
            case LanguageID.Ita:
                return "Cubey";
            case LanguageID.Por:
                return "Cubey";
            case LanguageID.BPor:
                return "Cubey";
            case LanguageID.Spa:
                return "Cubey";
            case LanguageID.Rus:
                return "Кубик";
            case LanguageID.Tha:
                return "คิวบี";
            case LanguageID.Mal:
                return "Cubey";
            case LanguageID.Ind:
                return "Cubey";
            default:
                return "Cubey";
        }
    }

    /// <summary>
    /// Character name. SChi and TChi share one literal, and Por and BPor share "Empresário". Mal
    /// and Ind return different literals here, although they match in many other methods.
    /// </summary>
    public static string BusinessmanText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Businessman";
            case LanguageID.SChi:
                return "生意人";
            case LanguageID.TChi:
                return "生意人";
            case LanguageID.Jpn:
                return "ビジネスマン";
            case LanguageID.Kor:
                return "사업자";
            case LanguageID.Fra:
                return "Entrepreneur";
            case LanguageID.Ger:
                return "Geschäftsmann";
            case LanguageID.Ita:
                return "Uomo d'affari";
            case LanguageID.Por:
                return "Empresário";
            case LanguageID.BPor:
                return "Empresário";
            case LanguageID.Spa:
                return "Empresario";
            case LanguageID.Rus:
                return "Бизнесмен";
            case LanguageID.Tha:
                return "นักธุรกิจ";
            case LanguageID.Mal:
                return "Ahli Perniagaan";
            case LanguageID.Ind:
                return "Pengusaha";
            default:
                return "Businessman";
        }
    }

    /// <summary>
    /// Character name. Por, BPor and Spa all return "Homem Gato", so those three ids show one
    /// string. SChi and TChi differ from each other.
    /// </summary>
    public static string CatsuitText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Catsuit Man";
            case LanguageID.SChi:
                return "猫装人偶";
            case LanguageID.TChi:
                return "貓裝人偶";
            case LanguageID.Jpn:
                return "キャットスーツマン";
            case LanguageID.Kor:
                return "캣맨";
            case LanguageID.Fra:
                return "Homme-Chat";
            case LanguageID.Ger:
                return "Katzenanzug-Mann";
            case LanguageID.Ita:
                return "Uomo gatto";
            case LanguageID.Por:
                return "Homem Gato";
            case LanguageID.BPor:
                return "Homem Gato";
            case LanguageID.Spa:
                return "Homem Gato";
            case LanguageID.Rus:
                return "Человек Кот";
            case LanguageID.Tha:
                return "ชายชุดแมว";
            case LanguageID.Mal:
                return "Lelaki Berpakaian Kucing";
            case LanguageID.Ind:
                return "Pria Setelan Kucing";
            default:
                return "Catsuit Man";
        }
    }

    /// <summary>
    /// Character name following the same pattern as CatsuitText: Por, BPor and Spa share "Homem
    /// Tigre". Here SChi and TChi also return identical characters.
    /// </summary>
    public static string TigersuitText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Tigersuit Man";
            case LanguageID.SChi:
                return "虎装人偶";
            case LanguageID.TChi:
                return "虎装人偶";
            case LanguageID.Jpn:
                return "タイガースーツマン";
            case LanguageID.Kor:
                return "타이거맨";
            case LanguageID.Fra:
                return "Homme-Tigre";
            case LanguageID.Ger:
                return "Tigeranzug-Mann";
            case LanguageID.Ita:
                return "Uomo tigre";
            case LanguageID.Por:
                return "Homem Tigre";
            case LanguageID.BPor:
                return "Homem Tigre";
            case LanguageID.Spa:
                return "Homem Tigre";
            case LanguageID.Rus:
                return "Человек Тигр";
            case LanguageID.Tha:
                return "ชายชุดเสือ";
            case LanguageID.Mal:
                return "Lelaki Berpakaian Harimau";
            case LanguageID.Ind:
                return "Pria Setelan Harimau";
            default:
                return "Tigersuit Man";
        }
    }

    /// <summary>
    /// Character name. SChi and TChi share one literal, Por and BPor share "Homem Fada", and Spa
    /// has its own "Homem Hada". Mal and Ind differ.
    /// </summary>
    public static string ToothfairyText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Tooth Fairy Man";
            case LanguageID.SChi:
                return "牙仙人";
            case LanguageID.TChi:
                return "牙仙人";
            case LanguageID.Jpn:
                return "トゥースフェアリーマン";
            case LanguageID.Kor:
                return "요정맨";
            case LanguageID.Fra:
                return "Homme-Fée";
            case LanguageID.Ger:
                return "Zahnfee-Mann";
            case LanguageID.Ita:
                return "Fatino dei denti";
            case LanguageID.Por:
                return "Homem Fada";
            case LanguageID.BPor:
                return "Homem Fada";
            case LanguageID.Spa:
                return "Homem Hada";
            case LanguageID.Rus:
                return "Зубная Фея";
            case LanguageID.Tha:
                return "เทพฟันน้ำนม";
            case LanguageID.Mal:
                return "Pari-pari Gigi";
            case LanguageID.Ind:
                return "Pria Peri Gigi";
            default:
                return "Tooth Fairy Man";
        }
    }

    /// <summary>
    /// Character name. SChi and TChi return different literals here, unlike ToothfairyText, and Por
    /// and BPor share "Fato de Galinha".
    /// </summary>
    public static string ChickenText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Chicken Costume";
            case LanguageID.SChi:
                return "小鸡人偶";
            case LanguageID.TChi:
                return "雞裝人偶";
            case LanguageID.Jpn:
                return "チキンコスチューム";
            case LanguageID.Kor:
                return "치킨코스튬";
            case LanguageID.Fra:
                return "Tête de Poulet";
            case LanguageID.Ger:
                return "Hühnerkostüm";
            case LanguageID.Ita:
                return "Costume da pollo";
            case LanguageID.Por:
                return "Fato de Galinha";
            case LanguageID.BPor:
                return "Fato de Galinha";
            case LanguageID.Spa:
                return "Traje de Pollo";
            case LanguageID.Rus:
                return "Костюм Цыпы";
            case LanguageID.Tha:
                return "ชุดไก่";
            case LanguageID.Mal:
                return "Pakaian Ayam";
            case LanguageID.Ind:
                return "Kostum Ayam";
            default:
                return "Chicken Costume";
        }
    }

    /// <summary>
    /// Character name. Por and BPor share "Homem Cavalo". Every other id has a literal of its own,
    /// Mal and Ind included.
    /// </summary>
    public static string HorseText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Horse Man";
            case LanguageID.SChi:
                return "马服人偶";
            case LanguageID.TChi:
                return "馬裝人偶";
            case LanguageID.Jpn:
                return "ホースマン";
            case LanguageID.Kor:
                return "말 코스튬";
            case LanguageID.Fra:
                return "Homme-Cheval";
            case LanguageID.Ger:
                return "Pferdemann";
            case LanguageID.Ita:
                return "Uomo cavallo";
            case LanguageID.Por:
                return "Homem Cavalo";
            case LanguageID.BPor:
                return "Homem Cavalo";
            case LanguageID.Spa:
                return "Jinete";
            case LanguageID.Rus:
                return "Жеребец";
            case LanguageID.Tha:
                return "ชายชุดม้า";
            case LanguageID.Mal:
                return "Lelaki Kuda";
            case LanguageID.Ind:
                return "Penunggang Kuda";
            default:
                return "Horse Man";
        }
    }

    /// <summary>
    /// Character name. Eight cases plus default return "Robot" as is: Eng, Fra, Ita, Por, BPor,
    /// Spa, Mal and Ind. The other seven, SChi, TChi, Jpn, Kor, Ger, Rus and Tha, each have their
    /// own literal.
    /// </summary>
    public static string RobotText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Robot";
            case LanguageID.SChi:
                return "机器人";
            case LanguageID.TChi:
                return "機器人";
            case LanguageID.Jpn:
                return "ロボット";
            case LanguageID.Kor:
                return "로봇";
            case LanguageID.Fra:
                return "Robot";
            case LanguageID.Ger:
                return "Roboter";
            case LanguageID.Ita:
                return "Robot";
            case LanguageID.Por:
                return "Robot";
            case LanguageID.BPor:
                return "Robot";
            case LanguageID.Spa:
                return "Robot";
            case LanguageID.Rus:
                return "Робот";
            case LanguageID.Tha:
                return "หุ่นยนต์";
            case LanguageID.Mal:
                return "Robot";
            case LanguageID.Ind:
                return "Robot";
            default:
                return "Robot";
        }
    }

    /// <summary>
    /// Character name. Por and BPor share "Super Herói". SChi and TChi return different literals,
    /// and Mal and Ind also differ from each other.
    /// </summary>
    public static string SuperText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Super Hero";
            case LanguageID.SChi:
                return "超级英雄";
            case LanguageID.TChi:
                return "超級英雄";
            case LanguageID.Jpn:
                return "スーパーヒーロー";
            case LanguageID.Kor:
                return "슈퍼히어로";
            case LanguageID.Fra:
                return "Super Héros";
            case LanguageID.Ger:
                return "Superheld";
            case LanguageID.Ita:
                return "Supereroe";
            case LanguageID.Por:
                return "Super Herói";
            case LanguageID.BPor:
                return "Super Herói";
            case LanguageID.Spa:
                return "Superhéroe";
            case LanguageID.Rus:
                return "Супер Герой";
            case LanguageID.Tha:
                return "ซูเปอร์ฮีโร่";
            case LanguageID.Mal:
                return "Hero Hebat";
            case LanguageID.Ind:
                return "Pahlawan Super";
            default:
                return "Super Hero";
        }
    }
    
    /// <summary>
    /// Character name. This is one of the methods where Por and BPor return different literals,
    /// "Cientista Louco" and "Cientista Maluco". So the two cases are not interchangeable, even
    /// though they hold the same text in many other methods.
    /// </summary>
    public static string MadText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Mad Scientist";
            case LanguageID.SChi:
                return "疯狂科学家";
            case LanguageID.TChi:
                return "瘋狂科學家";
            case LanguageID.Jpn:
                return "マッドサイエンティスト";
            case LanguageID.Kor:
                return "미친 과학자";
            case LanguageID.Fra:
                return "Savant Fou";
            case LanguageID.Ger:
                return "Verrückter Wissentschaftler";
            case LanguageID.Ita:
                return "Scienziato pazzo";
            case LanguageID.Por:
                return "Cientista Louco";
            case LanguageID.BPor:
                return "Cientista Maluco";
            case LanguageID.Spa:
                return "Científico Loco";
            case LanguageID.Rus:
                return "Чокнутый Ученый";
            case LanguageID.Tha:
                return "นักวิทยาศาสตร์";
            case LanguageID.Mal:
                return "Saintis Gila";
            case LanguageID.Ind:
                return "Ilmuwan Gila";
            default:
                return "Mad Scientist";
        }
    }
    
    /// <summary>
    /// Character name. Ita, Por, BPor and Spa all return "Motociclista", and Fra has "Motard". SChi
    /// and TChi differ, and Mal and Ind differ.
    /// </summary>
    public static string BikerText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Biker Guy";
            case LanguageID.SChi:
                return "摩托车手";
            case LanguageID.TChi:
                return "摩托車手";
            case LanguageID.Jpn:
                return "バイカーガイ";
            case LanguageID.Kor:
                return "바이커맨";
            case LanguageID.Fra:
                return "Motard";
            case LanguageID.Ger:
                return "Biker-Typ";
            case LanguageID.Ita:
                return "Motociclista";
            case LanguageID.Por:
                return "Motociclista";
            case LanguageID.BPor:
                return "Motociclista";
            case LanguageID.Spa:
                return "Motociclista";
            case LanguageID.Rus:
                return "Байкер";
            case LanguageID.Tha:
                return "นักบิด";
            case LanguageID.Mal:
                return "Lelaki Bermotosikal";
            case LanguageID.Ind:
                return "Biker Pria";
            default:
                return "Biker Guy";
        }
    }
    
    /// <summary>
    /// Character name. Por and BPor share "Dançarino Afro". SChi and TChi return different
    /// literals, and Mal and Ind differ in their middle word.
    /// </summary>
    public static string AfroText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Afro Party Dancer";
            case LanguageID.SChi:
                return "黑人派对舞者";
            case LanguageID.TChi:
                return "黑人派對舞者";
            case LanguageID.Jpn:
                return "アフロパーティーダンサー";
            case LanguageID.Kor:
                return "아프로 파티 댄서";
            case LanguageID.Fra:
                return "Fêtard Afro";
            case LanguageID.Ger:
                return "Afro-Partytänzer";
            case LanguageID.Ita:
                return "Ballerino afro";
            case LanguageID.Por:
                return "Dançarino Afro";
            case LanguageID.BPor:
                return "Dançarino Afro";
            case LanguageID.Spa:
                return "Bailarín Afro Party";
            case LanguageID.Rus:
                return "Танцор Афро Диско";
            case LanguageID.Tha:
                return "นักเต้นหัวฟู";
            case LanguageID.Mal:
                return "Penari Parti Afro";
            case LanguageID.Ind:
                return "Penari Pesta Afro";
            default:
                return "Afro Party Dancer";
        }
    }

    /// <summary>
    /// Character name whose effect label comes from NeanderthalEffectText just below. Por and BPor
    /// differ here, "Homem Neandertal" against "Homem de Neandertal", while SChi and TChi match.
    /// </summary>
    public static string NeanderthalText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Neanderthal Man";
            case LanguageID.SChi:
                return "尼安德特人";
            case LanguageID.TChi:
                return "尼安德特人";
            case LanguageID.Jpn:
                return "ネアンデルタールマン";
            case LanguageID.Kor:
                return "원시인";
            case LanguageID.Fra:
                return "Néanderthalien";
            case LanguageID.Ger:
                return "Neanderthaler";
            case LanguageID.Ita:
                return "Uomo di Neanderthal";
            case LanguageID.Por:
                return "Homem Neandertal";
            case LanguageID.BPor:
                return "Homem de Neandertal";
            case LanguageID.Spa:
                return "Neandertal";
            case LanguageID.Rus:
                return "Неандерталец";
            case LanguageID.Tha:
                return "มนุษย์ดึกดำบรรพ์";
            case LanguageID.Mal:
                return "Lelaku Neanderthal";
            case LanguageID.Ind:
                return "Pria Neanderthal";
            default:
                return "Neanderthal Man";
        }
    }

    /// <summary>
    /// Effect label for the Neanderthal character. Seven character names in this class have a
    /// matching EffectText method: Neanderthal, Unicorn, Samurai, Golden, Wizard, Alien and Clock.
    /// The other names have none here. Por and BPor share one literal.
    /// </summary>
    public static string NeanderthalEffectText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Bigger Golf Club";
            case LanguageID.SChi:
                return "较大的高尔夫球杆";
            case LanguageID.TChi:
                return "較大的高爾夫球桿";
            case LanguageID.Jpn:
                return "大きめのゴルフクラブ";
            case LanguageID.Kor:
                return "더 큰 골프 클럽";
            case LanguageID.Fra:
                return "Club plus gros";
            case LanguageID.Ger:
                return "Größerer Golfschläger";
            case LanguageID.Ita:
                return "golf club più grande";
            case LanguageID.Por:
                return "Taco de Golfe Maior";
            case LanguageID.BPor:
                return "Taco de Golfe Maior";
            case LanguageID.Spa:
                return "Palo Más Grande";
            case LanguageID.Rus:
                return "Гольф Клуб Больше";
            case LanguageID.Tha:
                return "ไม้กอล์ฟที่ใหญ่ขึ้น";
            case LanguageID.Mal:
                return "Kelab Golf Lebih Besar";
            case LanguageID.Ind:
                return "Tongkat Gold Lebih Besar";
            default:
                return "Bigger Golf Club";
        }
    }
    
    /// <summary>
    /// Character name, paired with UnicornEffectText below. Por and BPor share one literal, while
    /// SChi and TChi differ, and so do Mal and Ind.
    /// </summary>
    public static string UnicornText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Unicorn Man";
            case LanguageID.SChi:
                return "独角兽人";
            case LanguageID.TChi:
                return "獨角獸人";
            case LanguageID.Jpn:
                return "ユニコーンマン";
            case LanguageID.Kor:
                return "유니콘맨";
            case LanguageID.Fra:
                return "Homme-Licorne";
            case LanguageID.Ger:
                return "Einhorn-Man";
            case LanguageID.Ita:
                return "Uomo unicorno";
            case LanguageID.Por:
                return "Home Unicórnio";
            case LanguageID.BPor:
                return "Home Unicórnio";
            case LanguageID.Spa:
                return "Hombre Unicornio";
            case LanguageID.Rus:
                return "Единорог";
            case LanguageID.Tha:
                return "มนุษย์ยูนิคอร์น";
            case LanguageID.Mal:
                return "Lelaki Unicorn";
            case LanguageID.Ind:
                return "Pria Unicorn";
            default:
                return "Unicorn Man";
        }
    }

    /// <summary>
    /// Effect label for the Unicorn character. Por and BPor return different literals here. The Ita
    /// entry begins in lowercase, as the Ita entry of each of the seven EffectText methods does,
    /// while most other Latin-script entries start with a capital.
    /// </summary>
    public static string UnicornEffectText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Rainbows slowly appear";
            case LanguageID.SChi:
                return "慢慢出现彩虹";
            case LanguageID.TChi:
                return "慢慢出現彩虹";
            case LanguageID.Jpn:
                return "虹がだんだん出現する";
            case LanguageID.Kor:
                return "천천히 나타나는 무지개";
            case LanguageID.Fra:
                return "Apparition d'arcs-en-ciel";
            case LanguageID.Ger:
                return "Regenbögen erscheinen langsam";
            case LanguageID.Ita:
                return "gli arcobaleni appaiono lentamente";
            case LanguageID.Por:
                return "Arco-Íris aparecem devagar";
            case LanguageID.BPor:
                return "Arco-Íris aparecem lentamente";
            case LanguageID.Spa:
                return "Salen Arcoiris";
            case LanguageID.Rus:
                return "Медленно появляются радуги";
            case LanguageID.Tha:
                return "สายรุ้งค่อยๆ ปรากฏ";
            case LanguageID.Mal:
                return "Pelangi perlahan-lahan muncul";
            case LanguageID.Ind:
                return "Pelangi Muncul Pelan";
            default:
                return "Rainbows slowly appear";
        }
    }

    /// <summary>
    /// Character name. Eight cases plus default return "Samurai" unchanged: Eng, Ger, Ita, Por,
    /// BPor, Spa, Mal and Ind. Fra has "Samouraï", and SChi and TChi share one literal.
    /// </summary>
    public static string SamuraiText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Samurai";
            case LanguageID.SChi:
                return "日本武士";
            case LanguageID.TChi:
                return "日本武士";
            case LanguageID.Jpn:
                return "サムライ";
            case LanguageID.Kor:
                return "사무라이";
            case LanguageID.Fra:
                return "Samouraï";
            case LanguageID.Ger:
                return "Samurai";
            case LanguageID.Ita:
                return "Samurai";
            case LanguageID.Por:
                return "Samurai";
            case LanguageID.BPor:
                return "Samurai";
            case LanguageID.Spa:
                return "Samurai";
            case LanguageID.Rus:
                return "Самурай";
            case LanguageID.Tha:
                return "ซามูไร";
            case LanguageID.Mal:
                return "Samurai";
            case LanguageID.Ind:
                return "Samurai";
            default:
                return "Samurai";
        }
    }

    /// <summary>
    /// Effect label for the Samurai character. Eng and default return "Sword slash sound", Por and
    /// BPor share "Barulho de Espada", and SChi and TChi return different literals.
    /// </summary>
    public static string SamuraiEffectText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Sword slash sound";
            case LanguageID.SChi:
                return "剑切声";
            case LanguageID.TChi:
                return "劍切聲";
            case LanguageID.Jpn:
                return "剣を切りつける音を出す";
            case LanguageID.Kor:
                return "칼 휘두르는 소리";
            case LanguageID.Fra:
                return "Sifflement de lame";
            case LanguageID.Ger:
                return "Schwerthieb-Sound";
            case LanguageID.Ita:
                return "suono di una spada";
            case LanguageID.Por:
                return "Barulho de Espada";
            case LanguageID.BPor:
                return "Barulho de Espada";
            case LanguageID.Spa:
                return "Sonido de espada";
            case LanguageID.Rus:
                return "Звук меча";
            case LanguageID.Tha:
                return "เสียงฟันดาบ";
            case LanguageID.Mal:
                return "Bunyi libasan pedang";
            case LanguageID.Ind:
                return "Suara Tebasan Pedang";
            default:
                return "Sword slash sound";
        }
    }
    
    /// <summary>
    /// Character name, paired with GoldenEffectText. Por and BPor share "Homem Dourado", while SChi
    /// and TChi differ.
    /// </summary>
    public static string GoldenText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Golden Man";
            case LanguageID.SChi:
                return "黄金人";
            case LanguageID.TChi:
                return "黃金人";
            case LanguageID.Jpn:
                return "ゴールドマン";
            case LanguageID.Kor:
                return "골든맨";
            case LanguageID.Fra:
                return "Homme d'Or";
            case LanguageID.Ger:
                return "Goldener Mann";
            case LanguageID.Ita:
                return "Uomo dorato";
            case LanguageID.Por:
                return "Homem Dourado";
            case LanguageID.BPor:
                return "Homem Dourado";
            case LanguageID.Spa:
                return "Hombre Dorado";
            case LanguageID.Rus:
                return "Золотой Человек";
            case LanguageID.Tha:
                return "มนุษย์ทอง";
            case LanguageID.Mal:
                return "Lelaki Emas";
            case LanguageID.Ind:
                return "Pria Emas";
            default:
                return "Golden Man";
        }
    }

    /// <summary>
    /// Effect label with the coin count written into the text. Each of the fifteen cases and
    /// default contains the digit 2 as a literal character, so showing a different count means
    /// editing all sixteen strings. Por and BPor differ only in their first word.
    /// </summary>
    public static string GoldenEffectText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                // The digit is part of the literal, not formatted in from a variable. Its place in
                // the sentence differs by language: it is the second word in Eng but follows other
                // words in SChi and Jpn.
                return "Earn 2 coins per bounce";
            case LanguageID.SChi:
                return "每次挑球获得2 枚金币";
            case LanguageID.TChi:
                return "每次挑球獲得 2 枚金幣";
            case LanguageID.Jpn:
                return "バウンスごとに2コイン獲得";
            case LanguageID.Kor:
                return "바운스 한번에 코인 2개 획득";
            case LanguageID.Fra:
                return "Gagne 2 pièces par rebond";
            case LanguageID.Ger:
                return "Verdiene 2 Münzen pro Hüpfer";
            case LanguageID.Ita:
                return "guadagna 2 monete ad ogni salto";
            case LanguageID.Por:
                return "Ganha 2 moedas por salto";
            case LanguageID.BPor:
                return "Ganhe 2 moedas por salto";
            case LanguageID.Spa:
                return "Gana 2 monedas por rebote";
            case LanguageID.Rus:
                return "Заработай 2 монеты за отскок";
            case LanguageID.Tha:
                return "รับ 2 เหรียญต่อหนึ่งเด้ง";
            case LanguageID.Mal:
                return "Peroleh 2 siling setiap lantunan";
            case LanguageID.Ind:
                return "Mendapat 2 koin perpantulan";
            default:
                return "Earn 2 coins per bounce";
        }
    }

    /// <summary>
    /// Character name. Mal keeps the Eng "Wizard" while Ind has its own literal. Ita and Spa share
    /// "Mago", and Por and BPor share "Feiticeiro".
    /// </summary>
    public static string WizardText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Wizard";
            case LanguageID.SChi:
                return "巫师";
            case LanguageID.TChi:
                return "巫師";
            case LanguageID.Jpn:
                return "ウィザード";
            case LanguageID.Kor:
                return "마법사";
            case LanguageID.Fra:
                return "Magicien";
            case LanguageID.Ger:
                return "Zauberer";
            case LanguageID.Ita:
                return "Mago";
            case LanguageID.Por:
                return "Feiticeiro";
            case LanguageID.BPor:
                return "Feiticeiro";
            case LanguageID.Spa:
                return "Mago";
            case LanguageID.Rus:
                return "Колдун";
            case LanguageID.Tha:
                return "พ่อมด";
            case LanguageID.Mal:
                return "Wizard";
            case LanguageID.Ind:
                return "Penyihir";
            default:
                return "Wizard";
        }
    }

    /// <summary>
    /// Effect label for the Wizard character. Por and BPor share one literal, and Mal and Ind
    /// differ only in the capitals of their last two words.
    /// </summary>
    public static string WizardEffectText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Bigger Golf Ball";
            case LanguageID.SChi:
                return "较大的高尔夫球";
            case LanguageID.TChi:
                return "較大的高爾夫球";
            case LanguageID.Jpn:
                return "大きめのゴルフボール";
            case LanguageID.Kor:
                return "더 큰 골프공";
            case LanguageID.Fra:
                return "Balle plus grosse";
            case LanguageID.Ger:
                return "Größerer Golfball";
            case LanguageID.Ita:
                return "palla da golf più grande";
            case LanguageID.Por:
                return "Bola de Golfe Maior";
            case LanguageID.BPor:
                return "Bola de Golfe Maior";
            case LanguageID.Spa:
                return "Pelota Más Grande";
            case LanguageID.Rus:
                return "Мяч для Гольфа Больше";
            case LanguageID.Tha:
                return "ลูกกอล์ฟที่ใหญ่ขึ้น";
            case LanguageID.Mal:
                return "Bola Golf lebih besar";
            case LanguageID.Ind:
                return "Bola Golf Lebih Besar";
            default:
                return "Bigger Golf Ball";
        }
    }

    /// <summary>
    /// Character name. Eng, Ger, Por, BPor, Spa, Ind and default return "Alien" as is, Fra returns
    /// "E.T." and Ita "Alieno". Mal has a literal of its own.
    /// </summary>
    public static string AlienText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Alien";
            case LanguageID.SChi:
                return "外星人";
            case LanguageID.TChi:
                return "外星人";
            case LanguageID.Jpn:
                return "エイリアン";
            case LanguageID.Kor:
                return "외계인";
            case LanguageID.Fra:
                return "E.T.";
            case LanguageID.Ger:
                return "Alien";
            case LanguageID.Ita:
                return "Alieno";
            case LanguageID.Por:
                return "Alien";
            case LanguageID.BPor:
                return "Alien";
            case LanguageID.Spa:
                return "Alien";
            case LanguageID.Rus:
                return "Пришелец";
            case LanguageID.Tha:
                return "เอเลี่ยน";
            case LanguageID.Mal:
                return "Makhluk Asing";
            case LanguageID.Ind:
                return "Alien";
            default:
                return "Alien";
        }
    }
    
    /// <summary>
    /// Effect label for the Alien character. Por and BPor share one literal, SChi and TChi differ,
    /// and every entry is a single line without '\n'.
    /// </summary>
    public static string AlienEffectText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Less gravity";
            case LanguageID.SChi:
                return "重力较轻";
            case LanguageID.TChi:
                return "重力較輕";
            case LanguageID.Jpn:
                return "重力が減る";
            case LanguageID.Kor:
                return "약한 중력";
            case LanguageID.Fra:
                return "Gravité allégée";
            case LanguageID.Ger:
                return "Niedrigere Anziehungskraft";
            case LanguageID.Ita:
                return "minore gravità";
            case LanguageID.Por:
                return "Menos Gravidade";
            case LanguageID.BPor:
                return "Menos Gravidade";
            case LanguageID.Spa:
                return "Menos gravedad";
            case LanguageID.Rus:
                return "Гравитация меньше";
            case LanguageID.Tha:
                return "ลดแรงโน้มถ่วง";
            case LanguageID.Mal:
                return "Graviti kurang";
            case LanguageID.Ind:
                return "Kurang Gravitasi";
            default:
                return "Less gravity";
        }
    }
    
    /// <summary>
    /// Character name, paired with ClockEffectText. Por and BPor share "Homem Relógio", SChi and
    /// TChi differ, and Mal and Ind differ.
    /// </summary>
    public static string ClockText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Clock Man";
            case LanguageID.SChi:
                return "时钟人";
            case LanguageID.TChi:
                return "時鐘人";
            case LanguageID.Jpn:
                return "クロックマン";
            case LanguageID.Kor:
                return "시계맨";
            case LanguageID.Fra:
                return "Homme-Horloge";
            case LanguageID.Ger:
                return "Uhr-Mann";
            case LanguageID.Ita:
                return "Uomo orologio";
            case LanguageID.Por:
                return "Homem Relógio";
            case LanguageID.BPor:
                return "Homem Relógio";
            case LanguageID.Spa:
                return "Hombre Reloj";
            case LanguageID.Rus:
                return "Человек Часы";
            case LanguageID.Tha:
                return "มนุษย์นาฬิกา";
            case LanguageID.Mal:
                return "Lelaki Jam";
            case LanguageID.Ind:
                return "Ahli Jam";
            default:
                return "Clock Man";
        }
    }

    /// <summary>
    /// Effect label for the Clock character. Por and BPor share "O jogo roda", and SChi and TChi
    /// return different literals.
    /// </summary>
    public static string ClockEffectText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Game rotates";
            case LanguageID.SChi:
                return "旋转游戏画面";
            case LanguageID.TChi:
                return "旋轉遊戲畫面";
            case LanguageID.Jpn:
                // The only entry of this method that contains a number, followed by a degree sign,
                // which the text renderer has to be able to draw.
                return "画面が360°回転し続ける";
            case LanguageID.Kor:
                return "게임 화면 회전";
            case LanguageID.Fra:
                return "Rotation du jeu";
            case LanguageID.Ger:
                return "Spiel dreht sich";
            case LanguageID.Ita:
                return "il gioco ruota";
            case LanguageID.Por:
                return "O jogo roda";
            case LanguageID.BPor:
                return "O jogo roda";
            case LanguageID.Spa:
                return "Juego rota";
            case LanguageID.Rus:
                return "Игра вращается";
            case LanguageID.Tha:
                return "เกมหมุน";
            case LanguageID.Mal:
                return "Permainan berputar";
            case LanguageID.Ind:
                return "Memutar Permainan";
            default:
                return "Game rotates";
        }
    }

    /// <summary>
    /// First half of a two-part label that ChanceText completes. For Eng the pair gives "1 LAST"
    /// and "CHANCE". SChi and TChi put their "1" in ChanceText instead, and Jpn, Kor, Por and BPor
    /// have no digit in either half. The other ids start this half with "1".
    /// </summary>
    public static string OneLastText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "1 LAST";
            case LanguageID.SChi:
                return "最后";
            case LanguageID.TChi:
                return "最後";
            case LanguageID.Jpn:
                return "ラスト";
            case LanguageID.Kor:
                return "마지막찬스";
            case LanguageID.Fra:
                return "1 DERNIÈRE";
            case LanguageID.Ger:
                return "1 LETZTE";
            case LanguageID.Ita:
                return "1 ULTIMA";
            case LanguageID.Por:
                return "ÚLTIMA";
            case LanguageID.BPor:
                return "ÚLTIMA";
            case LanguageID.Spa:
                return "1 ÚLTIMA";
            case LanguageID.Rus:
                return "1 ПОСЛЕДНИЙ";
            case LanguageID.Tha:
                return "1 โอกาสสุดท้าย";
            case LanguageID.Mal:
                return "1 PELUANG";
            case LanguageID.Ind:
                return "1 KESEMPATAN";
            default:
                return "1 LAST";
        }
    }

    /// <summary>
    /// Second half of the label begun by OneLastText. Kor and Tha return empty strings, so only
    /// OneLastText gives visible text for those two. Fra, Ger, Ita, BPor and Spa keep the Eng
    /// "CHANCE", while Por differs from BPor, and Mal and Ind share "TERAKHIR".
    /// </summary>
    public static string ChanceText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "CHANCE";
            case LanguageID.SChi:
                return "1 次机会";
            case LanguageID.TChi:
                return "1 次機會";
            case LanguageID.Jpn:
                return "チャンス";
            case LanguageID.Kor:
                // Empty for Kor, whose whole label is the OneLastText literal. Tha follows the
                // same pattern below.
                return "";
            case LanguageID.Fra:
                return "CHANCE";
            case LanguageID.Ger:
                return "CHANCE";
            case LanguageID.Ita:
                return "CHANCE";
            case LanguageID.Por:
                return "OPORTUNIDADE";
            case LanguageID.BPor:
                return "CHANCE";
            case LanguageID.Spa:
                return "CHANCE";
            case LanguageID.Rus:
                return "ШАНС";
            case LanguageID.Tha:
                return "";
            case LanguageID.Mal:
                return "TERAKHIR";
            case LanguageID.Ind:
                return "TERAKHIR";
            default:
                return "CHANCE";
        }
    }

    /// <summary>
    /// First half of the continue prompt that FreeContinueText completes. Eng, Jpn, Mal, Ind and
    /// default return the same literals as WatchVideoCoinsText. SChi and TChi differ from it in
    /// their last character, so the two methods are not interchangeable.
    /// </summary>
    public static string WatchVideoContinueText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Watch video for";
            case LanguageID.SChi:
                return "观赏影片以免";
            case LanguageID.TChi:
                return "觀賞影片以免";
            case LanguageID.Jpn:
                return "ビデオを見て無料";
            case LanguageID.Kor:
                return "게임을 이어서 하기 위해";
            case LanguageID.Fra:
                return "Regarder une vidéo";
            case LanguageID.Ger:
                return "Video anschauen und";
            case LanguageID.Ita:
                return "Vuoi guardare il video";
            case LanguageID.Por:
                return "Ver vídeo";
            case LanguageID.BPor:
                return "Assistir ao vídeo";
            case LanguageID.Spa:
                // Spa opens the question here with "¿" and closes it with "?" in FreeContinueText.
                // The two halves only form one sentence when both are shown.
                return "¿Ver video para";
            case LanguageID.Rus:
                return "Смотреть видео для";
            case LanguageID.Tha:
                // Tha ends this half with its question mark, and its FreeContinueText case is
                // empty. Most other ids end the first half without punctuation.
                return "ดูวิดีโอเพื่อเล่นต่อฟรีไหม?";
            case LanguageID.Mal:
                return "Tengok video untuk";
            case LanguageID.Ind:
                return "Tonton video untuk";
            default:
                return "Watch video for";
        }
    }
    
    /// <summary>
    /// Second half of the continue prompt. Most entries end with an ASCII "?". SChi, TChi and Jpn
    /// end with a full-width question mark, Mal has none, and Tha returns an empty string.
    /// </summary>
    public static string FreeContinueText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "free continue?";
            case LanguageID.SChi:
                return "费继续玩游戏？";
            case LanguageID.TChi:
                return "費繼續玩遊戲？";
            case LanguageID.Jpn:
                return "で続きますか？";
            case LanguageID.Kor:
                return "무료로 비디오를 시청 하시겠습니까?";
            case LanguageID.Fra:
                return "gratis, continuer?";
            case LanguageID.Ger:
                return "kostenlos weiterspielen?";
            case LanguageID.Ita:
                return "per continuare a giocare gratis?";
            case LanguageID.Por:
                return "para continuar?";
            case LanguageID.BPor:
                return "para continuar?";
            case LanguageID.Spa:
                return "continuar gratis?";
            case LanguageID.Rus:
                return "бесплатного продолжения?";
            case LanguageID.Tha:
                // Empty for Tha, so of the continue prompt only WatchVideoContinueText gives text
                // for this id.
                return "";
            case LanguageID.Mal:
                return "teruskan percuma";
            case LanguageID.Ind:
                return "gratis melanjutkan?";
            default:
                return "free continue?";
        }
    }

    /// <summary>
    /// Negative answer label, the counterpart of YesText. SChi and TChi share one character, Ita
    /// and Spa keep "NO" like Eng, Por and BPor share "NÃO", and Mal and Ind share "TIDAK".
    /// </summary>
    public static string NoText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "NO";
            case LanguageID.SChi:
                return "否";
            case LanguageID.TChi:
                return "否";
            case LanguageID.Jpn:
                return "いいえ";
            case LanguageID.Kor:
                return "아니오";
            case LanguageID.Fra:
                return "NON";
            case LanguageID.Ger:
                return "NEIN";
            case LanguageID.Ita:
                return "NO";
            case LanguageID.Por:
                return "NÃO";
            case LanguageID.BPor:
                return "NÃO";
            case LanguageID.Spa:
                return "NO";
            case LanguageID.Rus:
                return "НЕТ";
            case LanguageID.Tha:
                return "ไม่ใช่";
            case LanguageID.Mal:
                return "TIDAK";
            case LanguageID.Ind:
                return "TIDAK";
            default:
                return "NO";
        }
    }
    
    /// <summary>
    /// Affirmative answer label, the counterpart of NoText. SChi and TChi share one character, Por
    /// and BPor share "SIM", and Mal and Ind share "YA". Ita and Spa use different accented
    /// capitals.
    /// </summary>
    public static string YesText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "YES";
            case LanguageID.SChi:
                return "是";
            case LanguageID.TChi:
                return "是";
            case LanguageID.Jpn:
                return "はい";
            case LanguageID.Kor:
                return "예";
            case LanguageID.Fra:
                return "OUI";
            case LanguageID.Ger:
                return "JA";
            case LanguageID.Ita:
                return "SÌ";
            case LanguageID.Por:
                return "SIM";
            case LanguageID.BPor:
                return "SIM";
            case LanguageID.Spa:
                return "SÍ";
            case LanguageID.Rus:
                return "ДА";
            case LanguageID.Tha:
                // This literal ends with a space after the Thai text. The space is part of the
                // returned string, so it counts in its length and in any equality test against
                // text without it. No other entry of this method has one.
                return "ใช่ ";
            case LanguageID.Mal:
                return "YA";
            case LanguageID.Ind:
                return "YA";
            default:
                return "YES";
        }
    }
    
    /// <summary>
    /// Returns a short uppercase code naming the given language itself, not a phrase written in it.
    /// LangText(LanguageID.BPor) returns "BPOR" and LangText(LanguageID.SChi) returns "S.CHI".
    /// Every code is in Latin script, so it reads the same whatever language is active, and default
    /// gives "ENG" like the Eng case.
    /// </summary>
    public static string LangText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "ENG";
            case LanguageID.SChi:
                return "S.CHI";
            case LanguageID.TChi:
                return "T.CHI";
            case LanguageID.Jpn:
                return "JPN";
            case LanguageID.Kor:
                return "KOR";
            case LanguageID.Fra:
                return "FRA";
            case LanguageID.Ger:
                return "GER";
            case LanguageID.Ita:
                return "ITA";
            case LanguageID.Por:
                return "POR";
            case LanguageID.BPor:
                return "BPOR";
            case LanguageID.Spa:
                return "SPA";
            case LanguageID.Rus:
                return "RUS";
            case LanguageID.Tha:
                return "THA";
            case LanguageID.Mal:
                return "MAL";
            case LanguageID.Ind:
                return "IND";
            default:
                return "ENG";
        }
    }
    
    /// <summary>
    /// Confirmation question before quitting, with '\n' characters fixing its lines. Eng, default,
    /// Ger and Mal have two breaks and so three lines. Tha has none and is a single line. Every
    /// other id has exactly one break.
    /// </summary>
    public static string QuitText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                // Worked example: the two '\n' split this into the lines "Are you sure", "you want
                // to" and "quit?".
                return "Are you sure\nyou want to\nquit?";
            case LanguageID.SChi:
                return "你确定要\n退出吗？";
            case LanguageID.TChi:
                return "你確定要\n退出嗎？";
            case LanguageID.Jpn:
                return "ゲームをやめます。\nよろしいですか？";
            case LanguageID.Kor:
                return "정말로\n종료하시겠습니까?";
            case LanguageID.Fra:
                return "Veux-tu\nvraiment quitter?";
            case LanguageID.Ger:
                return "Bist du sicher,\ndass du das Spiel\nbeenden möchtest?";
            case LanguageID.Ita:
                return "Sei sicuro di\nvoler uscire?";
            case LanguageID.Por:
                return "Tens a certeza\nque quere sair?";
            case LanguageID.BPor:
                return "Você tem certeza\nque quer sair?";
            case LanguageID.Spa:
                return "¿Seguro que\nquieres salir?";
            case LanguageID.Rus:
                return "Ты точно\nхочешь выйти?";
            case LanguageID.Tha:
                return "แน่ใจหรือว่าต้องการออก?";
            case LanguageID.Mal:
                return "Adakah anda pasti\nuntuk tinggalkan\npermainan ini?";
            case LanguageID.Ind:
                return "Kamu yakin\nuntuk keluar?";
            default:
                return "Are you sure\nyou want to\nquit?";
        }
    }
    
    /// <summary>
    /// Heading for the options screen. Eng and Fra both return "Options", Por and BPor share
    /// "Opções", and Mal and Ind share "Pilihan". No entry contains a line break.
    /// </summary>
    public static string OptionsText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Options";
            case LanguageID.SChi:
                return "设置";
            case LanguageID.TChi:
                return "設置";
            case LanguageID.Jpn:
                return "設定";
            case LanguageID.Kor:
                return "옵션";
            case LanguageID.Fra:
                return "Options";
            case LanguageID.Ger:
                return "Optionen";
            case LanguageID.Ita:
                return "Opzioni";
            case LanguageID.Por:
                return "Opções";
            case LanguageID.BPor:
                return "Opções";
            case LanguageID.Spa:
                return "Opciones";
            case LanguageID.Rus:
                return "Опции";
            case LanguageID.Tha:
                return "ตัวเลือก";
            case LanguageID.Mal:
                return "Pilihan";
            case LanguageID.Ind:
                return "Pilihan";
            default:
                return "Options";
        }
    }
    
    /// <summary>
    /// Label for the privacy policy entry. Eng, default, Jpn, Ger, Por, BPor, Spa, Rus, Mal and Ind
    /// split it into two lines with one '\n'. SChi, TChi, Kor, Fra, Ita and Tha return one line.
    /// Ger breaks after a hyphen, so the hyphen ends its first line.
    /// </summary>
    public static string PrivacyText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Privacy\nPolicy";
            case LanguageID.SChi:
                return "隐私权政策";
            case LanguageID.TChi:
                return "隱私權政策";
            case LanguageID.Jpn:
                return "プライバシー\nポリシー";
            case LanguageID.Kor:
                return "개인정보보호정책";
            case LanguageID.Fra:
                return "CONFIDENTIALITÉ";
            case LanguageID.Ger:
                return "DATENSCHUTZ-\nRICHTLINIE";
            case LanguageID.Ita:
                return "PRIVACY";
            case LanguageID.Por:
                return "POLÍTICA DE\nPRIVACIDADE";
            case LanguageID.BPor:
                return "POLÍTICA DE\nPRIVACIDADE";
            case LanguageID.Spa:
                return "POLÍTICA DE\nPRIVACIDAD";
            case LanguageID.Rus:
                return "ПОЛИТИКА\nКОНФИДЕНЦИАЛЬНОСТИ";
            case LanguageID.Tha:
                return "นโยบายความเป็นส่วนตัว";
            case LanguageID.Mal:
                return "DASAR\nPRIVASI";
            case LanguageID.Ind:
                return "KEBIJAKAN\nPRIVASI";
            default:
                return "Privacy\nPolicy";
        }
    }
    
    /// <summary>
    /// Label for rating the app. Por and BPor share one literal. The Fra literal uses the
    /// typographic apostrophe "’" while Ita uses the ASCII "'", and the two compare as different
    /// characters.
    /// </summary>
    public static string RateText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Rate App";
            case LanguageID.SChi:
                return "评价游戏";
            case LanguageID.TChi:
                return "評價遊戲";
            case LanguageID.Jpn:
                return "アプリを評価する";
            case LanguageID.Kor:
                return "앱 평가하기";
            case LanguageID.Fra:
                return "Noter l’Appli";
            case LanguageID.Ger:
                return "Bewerte die App";
            case LanguageID.Ita:
                return "Valuta l'app";
            case LanguageID.Por:
                return "Classificar App";
            case LanguageID.BPor:
                return "Classificar App";
            case LanguageID.Spa:
                return "Calificar Aplicación";
            case LanguageID.Rus:
                return "Оценить";
            case LanguageID.Tha:
                return "ให้คะแนนแอป";
            case LanguageID.Mal:
                return "Nilai Apl";
            case LanguageID.Ind:
                return "Nilai App";
            default:
                return "Rate App";
        }
    }
    
    /// <summary>
    /// Label for the customer-service email entry. Eng, default, Jpn, Fra, Ger, Ita, Por, BPor,
    /// Spa, Rus, Mal and Ind each contain one '\n'. SChi, TChi, Kor and Tha are single lines. Por
    /// and BPor share one literal.
    /// </summary>
    public static string CustomerServiceText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Customer Service\nEmail";
            case LanguageID.SChi:
                return "客服邮件";
            case LanguageID.TChi:
                return "客服郵件";
            case LanguageID.Jpn:
                return "お問い合わせ\nのEメール";
            case LanguageID.Kor:
                return "고객지원 이메일";
            case LanguageID.Fra:
                return "Email du\nService Clientèle";
            case LanguageID.Ger:
                return "E-Mail an\nKundendienst";
            case LanguageID.Ita:
                return "Email assistenza\nclienti";
            case LanguageID.Por:
                return "Email Apoio\nao Cliente";
            case LanguageID.BPor:
                return "Email Apoio\nao Cliente";
            case LanguageID.Spa:
                return "Email de Atención\nal Cliente";
            case LanguageID.Rus:
                return "Служба\nподдержки";
            case LanguageID.Tha:
                return "อีเมลฝ่ายบริการลูกค้า";
            case LanguageID.Mal:
                return "Email Khidmat\nPelanggan";
            case LanguageID.Ind:
                return "Email Customer\nService";
            default:
                return "Customer Service\nEmail";
        }
    }
    
    /// <summary>
    /// Label for the more-games entry. Ind returns "More Games", the same as Eng and default, and
    /// Por and BPor share "Mais Jogos".
    /// </summary>
    public static string MoreGamesText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "More Games";
            case LanguageID.SChi:
                return "更多游戏";
            case LanguageID.TChi:
                return "更多遊戲";
            case LanguageID.Jpn:
                return "おすすめゲーム";
            case LanguageID.Kor:
                return "더 많은 게임들";
            case LanguageID.Fra:
                return "Plus de Jeux";
            case LanguageID.Ger:
                return "Weitere Spiele";
            case LanguageID.Ita:
                return "Altri giochi";
            case LanguageID.Por:
                return "Mais Jogos";
            case LanguageID.BPor:
                return "Mais Jogos";
            case LanguageID.Spa:
                return "Más Juegos";
            case LanguageID.Rus:
                return "Еще игры";
            case LanguageID.Tha:
                return "เกมส์เพิ่มเติม";
            case LanguageID.Mal:
                return "Lebih Banyak Lagi";
            case LanguageID.Ind:
                return "More Games";
            default:
                return "More Games";
        }
    }
    
    /// <summary>
    /// Label for the music setting. Jpn returns the Latin letters "BGM" rather than text in its own
    /// script. Ger, Mal and Ind all return "Musik", and Por, BPor and Spa share "Música".
    /// </summary>
    public static string MusicText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Music";
            case LanguageID.SChi:
                return "音乐";
            case LanguageID.TChi:
                return "音樂";
            case LanguageID.Jpn:
                return "BGM";
            case LanguageID.Kor:
                return "음악";
            case LanguageID.Fra:
                return "Musique";
            case LanguageID.Ger:
                return "Musik";
            case LanguageID.Ita:
                return "Musica";
            case LanguageID.Por:
                return "Música";
            case LanguageID.BPor:
                return "Música";
            case LanguageID.Spa:
                return "Música";
            case LanguageID.Rus:
                return "Музыка";
            case LanguageID.Tha:
                return "เพลง";
            case LanguageID.Mal:
                return "Musik";
            case LanguageID.Ind:
                return "Musik";
            default:
                return "Music";
        }
    }
    
    /// <summary>
    /// Label for the sounds setting. Fra, Por and BPor share "Sons", SChi and TChi share one
    /// literal, and Ger returns "Sound".
    /// </summary>
    public static string SoundsText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Sounds";
            case LanguageID.SChi:
                return "音效";
            case LanguageID.TChi:
                return "音效";
            case LanguageID.Jpn:
                return "サウンド";
            case LanguageID.Kor:
                return "사운드";
            case LanguageID.Fra:
                return "Sons";
            case LanguageID.Ger:
                return "Sound";
            case LanguageID.Ita:
                return "Suoni";
            case LanguageID.Por:
                return "Sons";
            case LanguageID.BPor:
                return "Sons";
            case LanguageID.Spa:
                return "Sonidos";
            case LanguageID.Rus:
                return "Звуки";
            case LanguageID.Tha:
                return "เสียง";
            case LanguageID.Mal:
                return "Bunyi";
            case LanguageID.Ind:
                return "Suara";
            default:
                return "Sounds";
        }
    }
    
    /// <summary>
    /// Label for restoring purchases. Ger uses two '\n' and breaks one word with a hyphen across
    /// its second and third lines. SChi, TChi, Jpn, Kor and Tha have no break, and every other
    /// entry, default included, has exactly one.
    /// </summary>
    public static string RestorePurchasesText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Restore\nPurchases";
            case LanguageID.SChi:
                return "恢复购买";
            case LanguageID.TChi:
                return "恢復購買";
            case LanguageID.Jpn:
                return "購入を復元";
            case LanguageID.Kor:
                return "구매 되돌리기";
            case LanguageID.Fra:
                return "Restaurer\nles Achats";
            case LanguageID.Ger:
                // The hyphen at the end of the second line is part of the returned text, so
                // joining the three lines back together leaves it inside the word.
                return "Einkäufe\nwiederher-\nstellen";
            case LanguageID.Ita:
                return "Ripristina\nacquisti";
            case LanguageID.Por:
                return "Restaurar\nCompras";
            case LanguageID.BPor:
                return "Restaurar\nCompras";
            case LanguageID.Spa:
                return "Restaurar\ncompras";
            case LanguageID.Rus:
                return "Восстановить\nпокупки";
            case LanguageID.Tha:
                return "กู้คืนการซื้อ";
            case LanguageID.Mal:
                return "Memperbaharui\nPembelian";
            case LanguageID.Ind:
                return "Restorasi\nPembelian";
            default:
                return "Restore\nPurchases";
        }
    }
    
    /// <summary>
    /// Lead-in text that ends in an ellipsis. Eng, Ita, Por, BPor, Spa, Tha and Ind use three full
    /// stops. Jpn, Fra, Ger, Rus and Mal use the single character "…", SChi and TChi use two of
    /// them, and Kor has none. Por and BPor differ.
    /// </summary>
    public static string YouGotText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "You got...";
            case LanguageID.SChi:
                return "你获得了……";
            case LanguageID.TChi:
                return "你獲得了……";
            case LanguageID.Jpn:
                return "以下を獲得しました…";
            case LanguageID.Kor:
                return "획득 하였습니다";
            case LanguageID.Fra:
                return "Tu as eu…";
            case LanguageID.Ger:
                return "Du hast…";
            case LanguageID.Ita:
                return "Hai ottenuto...";
            case LanguageID.Por:
                return "Tens...";
            case LanguageID.BPor:
                return "Tem...";
            case LanguageID.Spa:
                return "Tienes...";
            case LanguageID.Rus:
                return "Ты получаешь…";
            case LanguageID.Tha:
                return "คุณได้...";
            case LanguageID.Mal:
                return "Anda dapat…";
            case LanguageID.Ind:
                return "Kamu mendapat...";
            default:
                return "You got...";
        }
    }
    
    /// <summary>
    /// Prompt to tap to continue, uppercase in every Latin and Cyrillic entry. Por and BPor differ
    /// in their first word, and Spa returns the same literal as Por.
    /// </summary>
    public static string TapToContinueText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "TAP TO CONTINUE";
            case LanguageID.SChi:
                return "点击继续";
            case LanguageID.TChi:
                return "點擊繼續";
            case LanguageID.Jpn:
                return "タップして続ける";
            case LanguageID.Kor:
                return "탭하여 계속하기";
            case LanguageID.Fra:
                return "TAPER POUR CONTINUER";
            case LanguageID.Ger:
                return "TIPPEN UM FORTZUFAHREN";
            case LanguageID.Ita:
                return "PREMI PER CONTINUARE";
            case LanguageID.Por:
                return "TOCA PARA CONTINUAR";
            case LanguageID.BPor:
                return "TOQUE PARA CONTINUAR";
            case LanguageID.Spa:
                return "TOCA PARA CONTINUAR";
            case LanguageID.Rus:
                return "НАЖМИ, ЧТОБЫ ПРОДОЛЖИТЬ";
            case LanguageID.Tha:
                return "แตะเพื่อไปต่อ";
            case LanguageID.Mal:
                return "KETIK UNTUK TERUSKAN";
            case LanguageID.Ind:
                return "KETUK UNTUK LANJUT";
            default:
                return "TAP TO CONTINUE";
        }
    }
    
    /// <summary>
    /// Label for a success result. SChi, TChi and Jpn all return the same two characters, and Por
    /// and BPor share "SUCESSO".
    /// </summary>
    public static string SuccessText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "SUCCESS";
            case LanguageID.SChi:
                return "成功";
            case LanguageID.TChi:
                return "成功";
            case LanguageID.Jpn:
                return "成功";
            case LanguageID.Kor:
                return "성공";
            case LanguageID.Fra:
                return "RÉUSSI";
            case LanguageID.Ger:
                return "ERFOLG";
            case LanguageID.Ita:
                return "SUCCESSO";
            case LanguageID.Por:
                return "SUCESSO";
            case LanguageID.BPor:
                return "SUCESSO";
            case LanguageID.Spa:
                return "ÉXITO";
            case LanguageID.Rus:
                return "ГОТОВО";
            case LanguageID.Tha:
                return "สำเร็จ";
            case LanguageID.Mal:
                return "BERJAYA";
            case LanguageID.Ind:
                return "SUKSES";
            default:
                return "SUCCESS";
        }
    }
    
    /// <summary>
    /// Message text for a video that failed to load, going by the Eng literal. Every entry has
    /// exactly one '\n' except SChi, TChi and Tha, which are single lines. Por and BPor share one
    /// literal.
    /// </summary>
    public static string FailedToLoadText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "VIDEO FAILED\nTO LOAD";
            case LanguageID.SChi:
                return "下载视频失败";
            case LanguageID.TChi:
                return "下載視頻失敗";
            case LanguageID.Jpn:
                return "ビデオのダウンロードに\n失敗しました";
            case LanguageID.Kor:
                return "비디오를 불러오는데\n실패하였습니다.";
            case LanguageID.Fra:
                return "ÉCHEC DU\nCHARGEMENT VIDÉO";
            case LanguageID.Ger:
                return "LADEN DES\nVIDEOS FEHLGESCHLAGEN";
            case LanguageID.Ita:
                return "NON È POSSIBILE\nCARICARE IL VIDEO";
            case LanguageID.Por:
                return "FALHA AO\nCARREGAR VÍDEO";
            case LanguageID.BPor:
                return "FALHA AO\nCARREGAR VÍDEO";
            case LanguageID.Spa:
                return "FALLÓ LA\nCARGA DEL VIDEO";
            case LanguageID.Rus:
                return "ВИДЕО НЕ\nЗАГРУЗИЛОСЬ";
            case LanguageID.Tha:
                return "โหลดวิดีโอไม่สำเร็จ";
            case LanguageID.Mal:
                return "VIDEO GAGAL\nDIMUATKAN";
            case LanguageID.Ind:
                return "VIDEO GAGAL\nDIMUAT";
            default:
                return "VIDEO FAILED\nTO LOAD";
        }
    }
    
    /// <summary>
    /// Message text for a skipped video, going by the Eng literal. It has the same line layout as
    /// FailedToLoadText: one '\n' in each entry except SChi, TChi and Tha. Here Por and BPor
    /// differ.
    /// </summary>
    public static string SkippedText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "YOU SKIPPED\nTHE VIDEO";
            case LanguageID.SChi:
                return "你已跳过视频";
            case LanguageID.TChi:
                return "你已跳過視頻";
            case LanguageID.Jpn:
                return "ビデオを\nスキップしました";
            case LanguageID.Kor:
                return "비디오를\n스킵하였습니다.";
            case LanguageID.Fra:
                return "TU AS PASSÉ\nLA VIDÉO";
            case LanguageID.Ger:
                return "DU HAST DAS VIDEO\nÜBERSPRUNGEN";
            case LanguageID.Ita:
                return "HAI SALTATO\nIL VIDEO";
            case LanguageID.Por:
                return "SALTASTE\nO VÍDEO";
            case LanguageID.BPor:
                return "PULOU\nO VÍDEO";
            case LanguageID.Spa:
                return "TE SALTASTE\nEL VIDEO";
            case LanguageID.Rus:
                return "ВИДЕО\nПРОПУЩЕНО";
            case LanguageID.Tha:
                return "คุณได้ข้ามวิดีโอไป";
            case LanguageID.Mal:
                return "ANDA MELANGKAU\nVIDEO";
            case LanguageID.Ind:
                return "KAMU MELEWATKAN\nVIDEO";
            default:
                return "YOU SKIPPED\nTHE VIDEO";
        }
    }
    
    /// <summary>
    /// Heading for choosing a language, written in the given language, unlike LangText, which
    /// returns a code. LanguageText(LanguageID.Ger) gives "Sprache" where LangText gives "GER".
    /// Por, BPor and Spa share "Idioma", and Mal and Ind share "Bahasa".
    /// </summary>
    public static string LanguageText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Language";
            case LanguageID.SChi:
                return "语言";
            case LanguageID.TChi:
                return "語言";
            case LanguageID.Jpn:
                return "言語";
            case LanguageID.Kor:
                return "언어";
            case LanguageID.Fra:
                return "Langue";
            case LanguageID.Ger:
                return "Sprache";
            case LanguageID.Ita:
                return "Lingua";
            case LanguageID.Por:
                return "Idioma";
            case LanguageID.BPor:
                return "Idioma";
            case LanguageID.Spa:
                return "Idioma";
            case LanguageID.Rus:
                return "Язык";
            case LanguageID.Tha:
                return "ภาษา";
            case LanguageID.Mal:
                return "Bahasa";
            case LanguageID.Ind:
                return "Bahasa";
            default:
                return "Language";
        }
    }
    
    /// <summary>
    /// Message text for a missing internet connection. Every entry has one '\n' except Tha, which
    /// is a single line. Por and BPor share one literal.
    /// </summary>
    public static string NoInternetText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "No internet\nconnection";
            case LanguageID.SChi:
                return "没有连接到\n互联网";
            case LanguageID.TChi:
                return "沒有連接到\n互聯網";
            case LanguageID.Jpn:
                return "インターネット\n接続がありません";
            case LanguageID.Kor:
                return "인터넷 연결이\n없습니다";
            case LanguageID.Fra:
                return "Pas de connexion\nInternet";
            case LanguageID.Ger:
                return "Keine\nInternetverbindung";
            case LanguageID.Ita:
                return "Nessuna connessione\nInternet";
            case LanguageID.Por:
                return "Sem conexão\nde internet";
            case LanguageID.BPor:
                return "Sem conexão\nde internet";
            case LanguageID.Spa:
                return "Sin conexión\na Internet";
            case LanguageID.Rus:
                return "Нет соединения\nс интернетом";
            case LanguageID.Tha:
                return "การเชื่อมต่ออินเทอร์เน็ต";
            case LanguageID.Mal:
                return "Tiada sambungan\ninternet";
            case LanguageID.Ind:
                return "Tidak ada koneksi\ninternet";
            default:
                return "No internet\nconnection";
        }
    }
    
    /// <summary>
    /// Message text for when nothing is left to restore, going by the Eng literal. Fra, Ger, Ita
    /// and Rus use two breaks and so three lines. Every other entry, Tha included, uses one. Por
    /// and BPor share one literal.
    /// </summary>
    public static string NoItemsText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "No more items\nto restore";
            case LanguageID.SChi:
                return "没有其他可以\n恢复购买的项目";
            case LanguageID.TChi:
                return "沒有其他可以\n恢復購買的項目";
            case LanguageID.Jpn:
                return "復元できる\nアイテムがありません";
            case LanguageID.Kor:
                return "복원 할 항목이\n없습니다";
            case LanguageID.Fra:
                return "Pas plus de\nproduits pour\nrétablir";
            case LanguageID.Ger:
                return "Keine\nProdukte zur\nWiederherstellung";
            case LanguageID.Ita:
                return "Nessun altro\nprodotto per\nripristinare";
            case LanguageID.Por:
                return "Sem mais produtos\npara restaurar";
            case LanguageID.BPor:
                return "Sem mais produtos\npara restaurar";
            case LanguageID.Spa:
                return "Sin más productos\npara restaurar";
            case LanguageID.Rus:
                return "Нет больше\nпродуктов,чтобы\nвосстановить";
            case LanguageID.Tha:
                return "ไม่มีสินค้าอื่น ๆ\nอีกมากมายที่จะเรียกคืน";
            case LanguageID.Mal:
                return "Tiada lagi produk\nuntuk memulihkan";
            case LanguageID.Ind:
                return "Tidak ada lagi produk\nuntuk mengembalikan";
            default:
                return "No more items\nto restore";
        }
    }
    
    /// <summary>
    /// Confirmation text that items were restored. Each entry has one '\n' except SChi, TChi and
    /// Tha, which are single lines. Por and BPor share one literal, as do Mal and Ind.
    /// </summary>
    public static string SuccessRestoreText(LanguageID langID)
    {
        switch ( langID )
        {
            case LanguageID.Eng:
                return "Items have been\nrestored!";
            case LanguageID.SChi:
                return "恢复购买成功";
            case LanguageID.TChi:
                return "恢復購買成功";
            case LanguageID.Jpn:
                return "アイテムが\n復元されました！";
            case LanguageID.Kor:
                return "아이템이\n복원되었습니다!";
            case LanguageID.Fra:
                return "Les produits ont\nété restaurés!";
            case LanguageID.Ger:
                return "Produkte wurden\nrestauriert!";
            case LanguageID.Ita:
                return "I prodotti sono\nstati restaurati!";
            case LanguageID.Por:
                return "Os produtos foram\nrestaurados!";
            case LanguageID.BPor:
                return "Os produtos foram\nrestaurados!";
            case LanguageID.Spa:
                return "Los productos se han\nrestaurado!";
            case LanguageID.Rus:
                return "Продукты были\nвосстановлены!";
            case LanguageID.Tha:
                return "สินค้าที่ได้รับการบูรณะ!";
            case LanguageID.Mal:
                return "Produk telah\ndipulihkan!";
            case LanguageID.Ind:
                return "Produk telah\ndipulihkan!";
            default:
                return "Items have been\nrestored!";
        }
    }
}
