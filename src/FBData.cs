    /*
     * Builds the share and request objects for the Facebook code. CreatePost fills an FBPost from
     * a score, a character ID and a language, using one private helper per field. The other
     * factories return new FBInvite or FBGift objects with fixed text. The three text helpers pick
     * a line the same way: a score of zero selects one set of lines whatever the high-score flag
     * says; for any other score the flag chooses between a plain set and a high-score set, and the
     * language then picks one line from that set. No state is kept between calls apart from the
     * static tag fields, which are read each time an invite or gift is built.
     */
    using UnityEngine;
    using System.Collections;

    public static class FBData
    {
        /// <summary>
        /// Declared static readonly and fixed at class load, unlike the tag fields below, so other
        /// code cannot reassign it.
        /// </summary>
        public static readonly string CALLBACK_UNINITIALIZED_MANAGER = "FacebookManager Uninitialized";

        /// <summary>
        /// These tags go into the Data field of the invites and gifts built below. They are plain
        /// static fields, not readonly, so assigning one changes the tag on every object created
        /// afterwards but not on objects already returned.
        /// </summary>
        public static string MYSTERY_GIFT_DATA = "Mystery Gift";
        public static string RESPONSE_DATA = "Response";
        public static string INVITE_DATA = "Invite";
        public static string BRAG_DATA = "Brag";

        /// <summary>
        /// Default title and message of an invite sent through FacebookManager.CallFBSendInvite.
        /// Constants, since they are default parameter values.
        /// </summary>
        public const string INVITE_TITLE = "Play with me!";
        public const string INVITE_MESSAGE = "Can you beat my score?";

        //Create a post
        public static FBPost CreatePost ( int score, int characterID, LanguageManager.LanguageID language, bool isHighScore )
        {
            // All three text helpers get the same score, language and flag and branch identically,
            // so the name, caption and description always come from the same branch. For example,
            // score 0 with isHighScore true gives the three zero-score lines. The image depends
            // only on characterID. An unlisted language or character leaves the matching field as
            // an empty string.
            FBPost toReturn = new FBPost ();
            toReturn.LinkURL = _GetLinkURL();
            toReturn.LinkName = _GetLinkName( score, language, isHighScore );
            toReturn.LinkCaption = _GetLinkCaption( score, language, isHighScore );
            toReturn.LinkDescription = _GetLinkDescription( score, language, isHighScore );
            toReturn.ImageURL = _GetImageURL( characterID );
            // The remaining optional fields are set to empty strings rather than left unassigned,
            // so every field of the returned post holds a non-null string.
            toReturn.MediaSource = string.Empty;
            toReturn.ActionName = string.Empty;
            toReturn.ActionLink = string.Empty;
            toReturn.Reference = string.Empty;
            return toReturn;
        }

        //Return Link URL
        private static string _GetLinkURL ()
        {
            // The same fixed address for every post, independent of score, language and character.
            return "https://play.google.com/store/apps/details?id=com.example.golfgame";
        }

        //Return Link Description
        private static string _GetLinkDescription ( int score, LanguageManager.LanguageID language, bool isHighScore )
        {
            // Zero is tested before the high-score flag, so a zero score takes this branch
            // whatever isHighScore says. Negative scores are not zero and fall through to the else
            // branch with the positive ones.
            if ( score == 0 )
            {
                // Every switch in the three text helpers lists the same fifteen LanguageID values.
                // Any other value matches no case and drops out to the empty-string return at the
                // end of the method.
                switch ( language )
                {
                    case LanguageManager.LanguageID.Eng:
                        return "I have no idea what I'm doing...";
                    case LanguageManager.LanguageID.SChi:
                        return "我不知道自己在干什么！";
                    case LanguageManager.LanguageID.TChi:
                        return "我不知道我在做什麼";
                    case LanguageManager.LanguageID.Jpn:
                        return "何をしているのかさっぱりわからない";
                    case LanguageManager.LanguageID.Kor:
                        return "내가 지금 무얼 하는지 모르겠어요";
                    case LanguageManager.LanguageID.Fra:
                        return "Je ne comprends rien à ce que je fais.";
                    case LanguageManager.LanguageID.Ger:
                        return "Ich habe keine Ahnung ich mache";
                    case LanguageManager.LanguageID.Ita:
                        return "Non so cosa sto facendo";
                    case LanguageManager.LanguageID.Por:
                        return "Não faço ideia do que estou a fazer";
                    case LanguageManager.LanguageID.BPor:
                        return "Não faço ideia do que estou fazendo";
                    case LanguageManager.LanguageID.Spa:
                        return "No tengo idea de lo que estoy haciendo.";
                    case LanguageManager.LanguageID.Rus:
                        return "Понятия не имею, что я делаю.";
                    case LanguageManager.LanguageID.Tha:
                        return "ฉันไม่รู้ว่าตัวเองกำลังทำอะไรอยู่"; 
                    case LanguageManager.LanguageID.Mal:
                        return "Saya tidak tahu apa yang saya lakukan";
                    case LanguageManager.LanguageID.Ind:
                        return "Aku tidak tahu apa yang aku lakukan";  
                }
            }

            else
            {
                // For a nonzero score, false selects the practice line and true selects the
                // new-high-score line. The score value itself is not part of any description.
                if ( isHighScore == false )
                {
                    switch ( language )
                    {
                        case LanguageManager.LanguageID.Eng:
                            return "Practice makes perfect.";
                        case LanguageManager.LanguageID.SChi:
                            return "熟能生巧。";
                        case LanguageManager.LanguageID.TChi:
                            return "熟能生巧。";
                        case LanguageManager.LanguageID.Jpn:
                            return "練習することで上達する";
                        case LanguageManager.LanguageID.Kor:
                            return "연습이 완벽을 만듭니다.";
                        case LanguageManager.LanguageID.Fra:
                            return "L'entraînement rend parfait.";
                        case LanguageManager.LanguageID.Ger:
                            return "Übung macht den Meister.";
                        case LanguageManager.LanguageID.Ita:
                            return "La pratica rende perfetti";
                        case LanguageManager.LanguageID.Por:
                            return "A prática faz a perfeição.";
                        case LanguageManager.LanguageID.BPor:
                            return "Prática leva à perfeição.";
                        case LanguageManager.LanguageID.Spa:
                            return "La práctica hace la perfección.";
                        case LanguageManager.LanguageID.Rus:
                            return "Практика - дорога к совершенству.";
                        case LanguageManager.LanguageID.Tha:
                            return "ยิ่งฝึกก็ยิ่งเก่ง"; 
                        case LanguageManager.LanguageID.Mal:
                            return "Latihan menjadikan kesempurnaan.";
                        case LanguageManager.LanguageID.Ind:
                            return "Latihan membuat sempurna.";  
                    }
                }

                else
                {
                    // Some languages share identical text here, but each case holds its own
                    // literal, so editing one language's line leaves the others unchanged.
                    switch ( language )
                    {
                        case LanguageManager.LanguageID.Eng:
                            return "WOW! A NEW HIGH SCORE!!";
                        case LanguageManager.LanguageID.SChi:
                            return "哇！得分创新高 !!";
                        case LanguageManager.LanguageID.TChi:
                            return "哇！得分創新高 !!";
                        case LanguageManager.LanguageID.Jpn:
                            return "トップスコアを更新！";
                        case LanguageManager.LanguageID.Kor:
                            return "와우! 최고점수 달성!!";
                        case LanguageManager.LanguageID.Fra:
                            return "OUAH! UN NOUVEAU MEILLEUR SCORE!";
                        case LanguageManager.LanguageID.Ger:
                            return "WOW! EIN NEUER HIGHSCORE!!!";
                        case LanguageManager.LanguageID.Ita:
                            return "WOW! UN NUOVO PUNTEGGIO MAX!!";
                        case LanguageManager.LanguageID.Por:
                            return "WOW! UMA NOVA PONTUAÇÃO MÁXIMA!!";
                        case LanguageManager.LanguageID.BPor:
                            return "WOW! UMA NOVA PONTUAÇÃO MÁXIMA!!";
                        case LanguageManager.LanguageID.Spa:
                            return "¡VAYA! NUEVA PUNTUACIÓN ALTA";
                        case LanguageManager.LanguageID.Rus:
                            return "УХ ТЫ! НОВЫЙ РЕКОРД!";
                        case LanguageManager.LanguageID.Tha:
                            return "ว้าว! ทำลายสถิติ!"; 
                        case LanguageManager.LanguageID.Mal:
                            return "WOW! SKOR TINGGI YANG BARU!!";
                        case LanguageManager.LanguageID.Ind:
                            return "WOW! SKOR TINGGI YANG BARU!!";
                    }
                }
            }
            // Reached only when the language matched no case. The caller then gets an empty
            // description rather than null.
            return string.Empty;
        }

        //Return Link Name
        private static string _GetLinkName ( int score, LanguageManager.LanguageID language, bool isHighScore)
        {
            if ( score == 0 )
            {
                // The score is still concatenated in this branch, so these lines always show 0.
                switch ( language )
                {
                    case LanguageManager.LanguageID.Eng:
                        return "I got an AMAZING score of " + score + " in Clumsy Golf!";
                    case LanguageManager.LanguageID.SChi:
                        return "我玩《拙拙高尔夫》获得“惊人的”高分" + score + "！";
                    case LanguageManager.LanguageID.TChi:
                        return "我玩《拙拙高爾夫》獲得“驚人的“分數" + score + "！";
                    case LanguageManager.LanguageID.Jpn:
                        return "クラムジーゴルフで" + score + "の素晴らしいスコアを獲得した！";
                    case LanguageManager.LanguageID.Kor:
                        return "어설픈 골프에서 " + score + "의 엄청난 점수를 기록했습니다!";
                    case LanguageManager.LanguageID.Fra:
                        return "J'ai fait un score INCROYABLE de " + score + " à Clumsy Golf!";
                    case LanguageManager.LanguageID.Ger:
                        return "Ich habe einen FABELHAFTEN Punktestand von " + score + " in Clumsy Golf!";
                    case LanguageManager.LanguageID.Ita:
                        return "Ho ottenuto il FANTASTICO punteggio di " + score + " su Clumsy Golf!";
                    case LanguageManager.LanguageID.Por:
                        return "Obtive uma FANTÁSTICA pontuação de " + score + " no Clumsy Golf!";
                    case LanguageManager.LanguageID.BPor:
                        return "Eu obtive uma PONTUAÇÃO FANTÁSTICA de " + score + " em Clumsy Golf!!!";
                    case LanguageManager.LanguageID.Spa:
                        return "¡Obtuve una puntuación SORPRENDENTE de " + score + " en Golf Torpe!";
                    case LanguageManager.LanguageID.Rus:
                        return "Я получил УДИВИТЕЛЬНО много, " + score + " очков, в Нелепом Гольфе!";
                    case LanguageManager.LanguageID.Tha:
                        return "ไม่น่าเชื่อว่าฉันได้คะแนนตั้ง " + score + " ในเกมกอล์ฟซุ่มซ่าม!"; 
                    case LanguageManager.LanguageID.Mal:
                        return "Saya dapat skor MENAKJUBKAN sebanyak " + score + " dalam Golf Kekok!";
                    case LanguageManager.LanguageID.Ind:
                        return "Aku mendapatkan skor MENAKJUBKAN sejumlah " + score + " di Golf Kikuk!";
                }
            }

            else
            {
                // Both sets insert the same score. The flag only decides whether the wording is
                // the plain one or the HIGH SCORE one.
                if ( isHighScore == false )
                {
                    switch ( language )
                    {
                        case LanguageManager.LanguageID.Eng:
                            return "I got a score of " + score + " in Clumsy Golf.";
                        case LanguageManager.LanguageID.SChi:
                            return "我玩《拙拙高尔夫》得分" + score + "。";
                        case LanguageManager.LanguageID.TChi:
                            return "我玩《拙拙高爾夫》獲得分數 " + score + "。";
                        case LanguageManager.LanguageID.Jpn:
                            return "クラムジーゴルフで" + score + "のスコアを獲得した";
                        case LanguageManager.LanguageID.Kor:
                            return "어설픈 골프에서 " + score + "의 점수를 기록 했습니다!";
                        case LanguageManager.LanguageID.Fra:
                            return "J'ai fait un score de " + score + " à Clumsy Golf.";
                        case LanguageManager.LanguageID.Ger:
                            return "Ich habe einen Punktestand von " + score + "  in Clumsy Golf.";
                        case LanguageManager.LanguageID.Ita:
                            return "Ho ottenuto un punteggio di " + score + " su Clumsy Golf.";
                        case LanguageManager.LanguageID.Por:
                            return "Obtive uma pontuação de " + score + " no Clumsy Golf.";
                        case LanguageManager.LanguageID.BPor:
                            return "Eu obtive uma pontuação de " + score + " em Clumsy Golf!!!";
                        case LanguageManager.LanguageID.Spa:
                            return "Logré una puntuación de " + score + " en Golf Torpe.";
                        case LanguageManager.LanguageID.Rus:
                            return "Я получил " + score + " очков в Нелепом Гольфе.";
                        case LanguageManager.LanguageID.Tha:
                            return "ฉันได้คะแนน " + score + " ในเกมกอล์ฟซุ่มซ่าม"; 
                        case LanguageManager.LanguageID.Mal:
                            return "Saya dapat skor sebanyak " + score + " dalam Golf Kekok.";
                        case LanguageManager.LanguageID.Ind:
                            return "Aku mendapatkan skor " + score + " di Golf Kikuk."; 
                    }
                }

                else
                {
                    // Changing the wording of one language here does not affect its name, caption
                    // or description lines elsewhere; each helper holds its own copy per language.
                    switch ( language )
                    {
                        case LanguageManager.LanguageID.Eng:
                            return "I got a HIGH SCORE of " + score + " in Clumsy Golf!!!";
                        case LanguageManager.LanguageID.SChi:
                            return "我玩《拙拙高尔夫》获得高分" + score + " !!!";
                        case LanguageManager.LanguageID.TChi:
                            return "我玩《拙拙高爾夫》獲得高分 " + score + " !!!";
                        case LanguageManager.LanguageID.Jpn:
                            return "クラムジーゴルフで" + score + "のハイスコアを獲得した！";
                        case LanguageManager.LanguageID.Kor:
                            return "어설픈 골프에서 " + score + "의 높은 점수를 기록했습니다!";
                        case LanguageManager.LanguageID.Fra:
                            return "J'ai fait un MEILLEUR SCORE de " + score + " à Clumsy Golf!";
                        case LanguageManager.LanguageID.Ger:
                            return "Ich habe einen HIGHSCORE von  " + score + " in Clumsy Golf!!!";
                        case LanguageManager.LanguageID.Ita:
                            return "Ho ottenuto un PUNTEGGIO MAX di " + score + " su Clumsy Golf!!!";
                        case LanguageManager.LanguageID.Por:
                            return "Obtive uma NOVA PONTUAÇÃO de " + score + " no Clumsy Golf!!!";
                        case LanguageManager.LanguageID.BPor:
                            return "Eu obtive uma NOVA PONTUAÇÃO ALTA de " + score + " em Clumsy Golf!!!";
                        case LanguageManager.LanguageID.Spa:
                            return "¡¡¡Obtuve una PUNTUACIÓN ALTA de " + score + " en Golf Torpe!!!";
                        case LanguageManager.LanguageID.Rus:
                            return "У меня НОВЫЙ РЕКОРД, " + score + " очков, в Нелепом Гольфе!";
                        case LanguageManager.LanguageID.Tha:
                            return "ฉันทำลายสถิติด้วยคะแนน " + score + " ในเกมกอล์ฟซุ่มซ่าม!!!"; 
                        case LanguageManager.LanguageID.Mal:
                            return "Saya dapat SKOR TINGGI sebanyak " + score + " dalam Golf Kekok!!!";
                        case LanguageManager.LanguageID.Ind:
                            return "Aku dapat SKOR TINGGI sebanyak " + score + " di Golf Kikuk!!!";  
                    }
                }
            }
            // Empty link name for any LanguageID not listed in the switches.
            return string.Empty;
        }

        //Return Link Caption
        private static string _GetLinkCaption ( int score, LanguageManager.LanguageID language, bool isHighScore)
        {
            // Captions contain no score. The score only selects the branch, in the same zero-first
            // order as the other two text helpers, so the caption stays matched with the name and
            // description of the same post.
            if ( score == 0 )
            {
                switch ( language )
                {
                    case LanguageManager.LanguageID.Eng:
                        return "Why did I even share this?";
                    case LanguageManager.LanguageID.SChi:
                        return "为啥我连这个都要分享？";
                    case LanguageManager.LanguageID.TChi:
                        return "為啥我連這個都要分享？";
                    case LanguageManager.LanguageID.Jpn:
                        return "なぜシェアしたのでしょうか？";
                    case LanguageManager.LanguageID.Kor:
                        return "왜 이것을 공유 해야하나요?";
                    case LanguageManager.LanguageID.Fra:
                        return "Mais qu'est-ce qui m'a pris de partager ça?";
                    case LanguageManager.LanguageID.Ger:
                        return "Warum habe ich das überhaupt geteilt?";
                    case LanguageManager.LanguageID.Ita:
                        return "Come ho fatto solo a pensare di volerlo condividere?";
                    case LanguageManager.LanguageID.Por:
                        return "Mas porque é que partilhei isto?";
                    case LanguageManager.LanguageID.BPor:
                        return "Por que eu compartilhe isso?";
                    case LanguageManager.LanguageID.Spa:
                        return "¿Por qué habré compartido esto?";
                    case LanguageManager.LanguageID.Rus:
                        return "И почему я вообще этим поделился?";
                    case LanguageManager.LanguageID.Tha:
                        return "แล้วฉันแชร์ไปทำไมกันเนี่ย?"; 
                    case LanguageManager.LanguageID.Mal:
                        return "Mengapa saya juga berkongsi ini?";
                    case LanguageManager.LanguageID.Ind:
                        return "Kenapa aku bahkan membagi ini?";
                }
            }

            else
            {
                if ( isHighScore == false )
                {
                    // Several languages reuse the English caption text as a separate literal, so
                    // changing the English case does not update them.
                    switch ( language )
                    {
                        case LanguageManager.LanguageID.Eng:
                            return "Tap tap tap tap tap tap tap tap tap tap";
                        case LanguageManager.LanguageID.SChi:
                            return "点点点点点点点点点点";
                        case LanguageManager.LanguageID.TChi:
                            return "點點點點點點點點點點";
                        case LanguageManager.LanguageID.Jpn:
                            return "タップタップタップタップタップタップタップ";
                        case LanguageManager.LanguageID.Kor:
                            return "탭 탭 탭 탭 탭 탭 탭 탭 탭 탭";
                        case LanguageManager.LanguageID.Fra:
                            return "Tap tap tap tap tap tap tap tap tap tap";
                        case LanguageManager.LanguageID.Ger:
                            return "Tap tap tap tap tap tap tap tap tap tap";
                        case LanguageManager.LanguageID.Ita:
                            return "Tap tap tap tap tap tap tap tap tap tap";
                        case LanguageManager.LanguageID.Por:
                            return "Tap tap tap tap tap tap tap tap tap tap";
                        case LanguageManager.LanguageID.BPor:
                            return "Tap tap tap tap tap tap tap tap tap tap";
                        case LanguageManager.LanguageID.Spa:
                            return "Toca toca toca toca toca toca toca toca toca toca";
                        case LanguageManager.LanguageID.Rus:
                            return "Шлёп шлёп шлёп шлёп шлёп шлёп шлёп шлёп шлёп шлёп";
                        case LanguageManager.LanguageID.Tha:
                            return "แก๊ก แก๊ก แก๊ก แก๊ก แก๊ก แก๊ก แก๊ก แก๊ก แก๊ก แก๊ก"; 
                        case LanguageManager.LanguageID.Mal:
                            return "Tap tap tap tap tap tap tap tap tap tap";
                        case LanguageManager.LanguageID.Ind:
                            return "Tap tap tap tap tap tap tap tap tap tap";
                    }
                }

                else
                {
                    switch ( language )
                    {
                        case LanguageManager.LanguageID.Eng:
                            return "All my years of training was for this moment.";
                        case LanguageManager.LanguageID.SChi:
                            return "练兵千日，用在此时！";
                        case LanguageManager.LanguageID.TChi:
                            return "練兵千日，用在此刻！";
                        case LanguageManager.LanguageID.Jpn:
                            return "今までのトレーニングの成果が出た瞬間だ";
                        case LanguageManager.LanguageID.Kor:
                            return "이 순간을 위해서 훈련을 해 왔습니다.";
                        case LanguageManager.LanguageID.Fra:
                            return "Je me suis tant entraîné pour ce moment.";
                        case LanguageManager.LanguageID.Ger:
                            return "All diese Jahre des Trainings - nur für diesen Moment.";
                        case LanguageManager.LanguageID.Ita:
                            return "Tutti gli anni trascorsi ad allenarsi bramavano questo momento";
                        case LanguageManager.LanguageID.Por:
                            return "Todos os meus anos de treino foram para este momento.";
                        case LanguageManager.LanguageID.BPor:
                            return "Todos os meus anos de treinamento foram para este momento.";
                        case LanguageManager.LanguageID.Spa:
                            return "Todos mis años de entrenamiento fueron para este momento.";
                        case LanguageManager.LanguageID.Rus:
                            return "Вот он, результат долгих лет тренировок.";
                        case LanguageManager.LanguageID.Tha:
                            return "ฝึกมาตั้งหลายปีก็เพื่อวันนี้แหละ";
                        case LanguageManager.LanguageID.Mal:
                            return "Semua latihan saya beberapa tahun adalah untuk masa ini";
                        case LanguageManager.LanguageID.Ind:
                            return "Semua tahun latihanku adalah untuk peristiwa ini."; 
                    }
                }
            }
            // Empty caption for any LanguageID not listed.
            return string.Empty; 
        }

        /// <summary>
        /// Maps character IDs 0 to 19 to one icon address each. Any other ID, including negative
        /// ones, returns an empty string, so a character added beyond 19 needs its own case here or
        /// its posts carry no image.
        /// </summary>
        private static string _GetImageURL ( int characterID )
        {
            // The mapping is set case by case and does not follow the number at the start of each
            // icon file name. For example, ID 1 gives the file starting with 11 and ID 8 the one
            // starting with 7. Cases and character IDs must therefore be edited together.
            switch (characterID)
            {
                case 0:  return "http://cdn.golfgame.example/clumsygolf-icons/1_original_chr.png";
                case 1:  return "http://cdn.golfgame.example/clumsygolf-icons/11_cubey_chr.png";
                case 2:  return "http://cdn.golfgame.example/clumsygolf-icons/2_businessman_chr.png";
                case 3:  return "http://cdn.golfgame.example/clumsygolf-icons/3_catman_chr.png";
                case 4:  return "http://cdn.golfgame.example/clumsygolf-icons/4_tigersuitman_chr.png";
                case 5:  return "http://cdn.golfgame.example/clumsygolf-icons/5_toothfairy_chr.png";
                case 6:  return "http://cdn.golfgame.example/clumsygolf-icons/6_chickenman_chr.png";
                case 7:  return "http://cdn.golfgame.example/clumsygolf-icons/12_horseman_chr.png";
                case 8:  return "http://cdn.golfgame.example/clumsygolf-icons/7_robot_chr.png";
                case 9:  return "http://cdn.golfgame.example/clumsygolf-icons/8_superhero_chr.png";
                case 10: return "http://cdn.golfgame.example/clumsygolf-icons/9_madscientist_chr.png";
                case 11: return "http://cdn.golfgame.example/clumsygolf-icons/10_biker_chr.png";
                case 12: return "http://cdn.golfgame.example/clumsygolf-icons/13_disco_dancer_chr.png";
                case 13: return "http://cdn.golfgame.example/clumsygolf-icons/16_neanderthalman_chr.png";
                case 14: return "http://cdn.golfgame.example/clumsygolf-icons/14_unicornman_chr.png";
                case 15: return "http://cdn.golfgame.example/clumsygolf-icons/15_samurai_chr.png";
                case 16: return "http://cdn.golfgame.example/clumsygolf-icons/18_goldenman_chr.png";
                case 17: return "http://cdn.golfgame.example/clumsygolf-icons/17_wizard_chr.png";
                case 18: return "http://cdn.golfgame.example/clumsygolf-icons/20_alien_chr.png";
                case 19: return "http://cdn.golfgame.example/clumsygolf-icons/19_clockman_chr.png";
            }
            return string.Empty;
        }

        public static FBInvite CreateInvite ()
        {
            // A new object is built on each call, so callers may change the result freely. The
            // title and message are fixed literals; only Data is read from INVITE_DATA, at call
            // time.
            return new FBInvite ()
            {
                Title = "Stack ice cream with me!",
                Message = "Try out Ice Cream Tower, a fast-paced ice cream stacking game.",
                Data = FBData.INVITE_DATA
            };
        }

        /// <summary>
        /// Shares its ObjectID and BRAG_DATA tag with the overload below; the two differ only in
        /// Title and Message.
        /// </summary>
        public static FBGift CreateBrag ()
        {
            return new FBGift ()
            {
                ObjectID = "BRAG_OBJECT_ID",
                Title = "Blah",
                Message = "This is the Message",
                Data = FBData.BRAG_DATA
            };
        }

        public static FBGift CreateBrag (string score)
        {
            return new FBGift ()
            {
                ObjectID = "BRAG_OBJECT_ID",
                Title = "Can you beat me?",
                Message = "I just got a score of " + score + " points!",
                Data = FBData.BRAG_DATA
            };
        }

        /// <summary>
        /// This factory and CreateResponse build the same FBGift type. They differ in ObjectID,
        /// text and the Data tag, which is read from the static field on each call.
        /// </summary>
        public static FBGift CreateMysteryGift ()
        {
            return new FBGift ()
            {
                ObjectID = "MYSTERY_GIFT_OBJECT_ID",
                Title = "Gift 4 u!",
                Message = "Open the gift to receive coin boosts or coins!",
                Data = FBData.MYSTERY_GIFT_DATA
            };
        }

        /// <summary>
        /// Built the same way as the mystery gift, but with its own ObjectID, text and
        /// RESPONSE_DATA as the tag.
        /// </summary>
        public static FBGift CreateResponse ()
        {
            return new FBGift ()
            {
                ObjectID = "RESPONSE_OBJECT_ID",
                Title = "Invite Accepted!",
                Message = "Check the Invite page for possible rewards!",
                Data = FBData.RESPONSE_DATA
            };
        }

        
    }
