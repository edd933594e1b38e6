namespace calsato.Styles
{
    /// <summary>
    /// Class FontIon.
    /// </summary>
    static class FontIon
    {
        /// <summary>
        /// The ios add circle outline
        /// </summary>
        public const string IosAddCircleOutline = "\uf100";
        /// <summary>
        /// The ios add circle
        /// </summary>
        public const string IosAddCircle = "\uf101";
        /// <summary>
        /// The ios add
        /// </summary>
        public const string IosAdd = "\uf102";
        /// <summary>
        /// The ios hourglass
        /// </summary>
        public const string IosHourglass = "\uf103";
        /// <summary>
        /// The ios alert
        /// </summary>
        public const string IosAlert = "\uf104";
        /// <summary>
        /// The logo closed captioning
        /// </summary>
        public const string LogoClosedCaptioning = "\uf105";
        /// <summary>
        /// The ios american football
        /// </summary>
        public const string IosAmericanFootball = "\uf106";
        /// <summary>
        /// The logo flickr
        /// </summary>
        public const string LogoFlickr = "\uf107";
        /// <summary>
        /// The ios aperture
        /// </summary>
        public const string IosAperture = "\uf108";
        /// <summary>
        /// The logo no smoking
        /// </summary>
        public const string LogoNoSmoking = "\uf109";
        /// <summary>
        /// The ios apps
        /// </summary>
        public const string IosApps = "\uf10a";
        /// <summary>
        /// The logo slack
        /// </summary>
        public const string LogoSlack = "\uf10b";
        /// <summary>
        /// The ios appstore
        /// </summary>
        public const string IosAppstore = "\uf10c";
        /// <summary>
        /// The logo vk
        /// </summary>
        public const string LogoVk = "\uf10d";
        /// <summary>
        /// The ios archive
        /// </summary>
        public const string IosArchive = "\uf10e";
        /// <summary>
        /// The logo xing
        /// </summary>
        public const string LogoXing = "\uf10f";
        /// <summary>
        /// The ios arrow dropdown
        /// </summary>
        public const string IosArrowDropdown = "\uf110";
        /// <summary>
        /// The MD hourglass
        /// </summary>
        public const string MdHourglass = "\uf111";
        /// <summary>
        /// The ios arrow dropleft
        /// </summary>
        public const string IosArrowDropleft = "\uf112";
        /// <summary>
        /// The ios play circle
        /// </summary>
        public const string IosPlayCircle = "\uf113";
        /// <summary>
        /// The ios arrow dropright
        /// </summary>
        public const string IosArrowDropright = "\uf114";
        /// <summary>
        /// The ios tv
        /// </summary>
        public const string IosTv = "\uf115";
        /// <summary>
        /// The ios arrow dropup
        /// </summary>
        public const string IosArrowDropup = "\uf116";
        /// <summary>
        /// The ios arrow round back
        /// </summary>
        public const string IosArrowRoundBack = "\uf117";
        /// <summary>
        /// The ios arrow round down
        /// </summary>
        public const string IosArrowRoundDown = "\uf118";
        /// <summary>
        /// The ios arrow round forward
        /// </summary>
        public const string IosArrowRoundForward = "\uf119";
        /// <summary>
        /// The ios arrow round up
        /// </summary>
        public const string IosArrowRoundUp = "\uf11a";
        /// <summary>
        /// The ios attach
        /// </summary>
        public const string IosAttach = "\uf11b";
        /// <summary>
        /// The ios volume high
        /// </summary>
        public const string IosVolumeHigh = "\uf11c";
        /// <summary>
        /// The ios backspace
        /// </summary>
        public const string IosBackspace = "\uf11d";
        /// <summary>
        /// The ios volume low
        /// </summary>
        public const string IosVolumeLow = "\uf11e";
        /// <summary>
        /// The ios basket
        /// </summary>
        public const string IosBasket = "\uf11f";
        /// <summary>
        /// The ios battery charging
        /// </summary>
        public const string IosBatteryCharging = "\uf120";
        /// <summary>
        /// The ios battery dead
        /// </summary>
        public const string IosBatteryDead = "\uf121";
        /// <summary>
        /// The ios battery full
        /// </summary>
        public const string IosBatteryFull = "\uf122";
        /// <summary>
        /// The MD volume high
        /// </summary>
        public const string MdVolumeHigh = "\uf123";
        /// <summary>
        /// The ios beaker
        /// </summary>
        public const string IosBeaker = "\uf124";
        /// <summary>
        /// The ios arrow dropdown circle
        /// </summary>
        public const string IosArrowDropdownCircle = "\uf125";
        /// <summary>
        /// The ios beer
        /// </summary>
        public const string IosBeer = "\uf126";
        /// <summary>
        /// The ios bicycle
        /// </summary>
        public const string IosBicycle = "\uf127";
        /// <summary>
        /// The ios bluetooth
        /// </summary>
        public const string IosBluetooth = "\uf128";
        /// <summary>
        /// The ios arrow dropleft circle
        /// </summary>
        public const string IosArrowDropleftCircle = "\uf129";
        /// <summary>
        /// The ios boat
        /// </summary>
        public const string IosBoat = "\uf12a";
        /// <summary>
        /// The ios arrow dropright circle
        /// </summary>
        public const string IosArrowDroprightCircle = "\uf12b";
        /// <summary>
        /// The ios bonfire
        /// </summary>
        public const string IosBonfire = "\uf12c";
        /// <summary>
        /// The ios arrow dropup circle
        /// </summary>
        public const string IosArrowDropupCircle = "\uf12d";
        /// <summary>
        /// The ios bookmark
        /// </summary>
        public const string IosBookmark = "\uf12e";
        /// <summary>
        /// The ios flash off
        /// </summary>
        public const string IosFlashOff = "\uf12f";
        /// <summary>
        /// The ios bowtie
        /// </summary>
        public const string IosBowtie = "\uf130";
        /// <summary>
        /// The MD volume low
        /// </summary>
        public const string MdVolumeLow = "\uf131";
        /// <summary>
        /// The ios brush
        /// </summary>
        public const string IosBrush = "\uf132";
        /// <summary>
        /// The ios notifications outline
        /// </summary>
        public const string IosNotificationsOutline = "\uf133";
        /// <summary>
        /// The ios bug
        /// </summary>
        public const string IosBug = "\uf134";
        /// <summary>
        /// The ios refresh circle
        /// </summary>
        public const string IosRefreshCircle = "\uf135";
        /// <summary>
        /// The ios build
        /// </summary>
        public const string IosBuild = "\uf136";
        /// <summary>
        /// The ios airplane
        /// </summary>
        public const string IosAirplane = "\uf137";
        /// <summary>
        /// The ios bulb
        /// </summary>
        public const string IosBulb = "\uf138";
        /// <summary>
        /// The ios bed
        /// </summary>
        public const string IosBed = "\uf139";
        /// <summary>
        /// The ios bus
        /// </summary>
        public const string IosBus = "\uf13a";
        /// <summary>
        /// The logo game controller a
        /// </summary>
        public const string LogoGameControllerA = "\uf13b";
        /// <summary>
        /// The ios cafe
        /// </summary>
        public const string IosCafe = "\uf13c";
        /// <summary>
        /// The ios cellular
        /// </summary>
        public const string IosCellular = "\uf13d";
        /// <summary>
        /// The ios call
        /// </summary>
        public const string IosCall = "\uf13e";
        /// <summary>
        /// The ios heart dislike
        /// </summary>
        public const string IosHeartDislike = "\uf13f";
        /// <summary>
        /// The ios car
        /// </summary>
        public const string IosCar = "\uf140";
        /// <summary>
        /// The ios flashlight
        /// </summary>
        public const string IosFlashlight = "\uf141";
        /// <summary>
        /// The ios card
        /// </summary>
        public const string IosCard = "\uf142";
        /// <summary>
        /// The ios list box
        /// </summary>
        public const string IosListBox = "\uf143";
        /// <summary>
        /// The ios cash
        /// </summary>
        public const string IosCash = "\uf144";
        /// <summary>
        /// The ios mail unread
        /// </summary>
        public const string IosMailUnread = "\uf145";
        /// <summary>
        /// The ios chatbubbles
        /// </summary>
        public const string IosChatbubbles = "\uf146";
        /// <summary>
        /// The ios checkbox outline
        /// </summary>
        public const string IosCheckboxOutline = "\uf147";
        /// <summary>
        /// The ios checkbox
        /// </summary>
        public const string IosCheckbox = "\uf148";
        /// <summary>
        /// The ios checkmark circle outline
        /// </summary>
        public const string IosCheckmarkCircleOutline = "\uf149";
        /// <summary>
        /// The ios checkmark circle
        /// </summary>
        public const string IosCheckmarkCircle = "\uf14a";
        /// <summary>
        /// The ios rocket
        /// </summary>
        public const string IosRocket = "\uf14b";
        /// <summary>
        /// The ios clipboard
        /// </summary>
        public const string IosClipboard = "\uf14c";
        /// <summary>
        /// The ios close circle outline
        /// </summary>
        public const string IosCloseCircleOutline = "\uf14d";
        /// <summary>
        /// The ios close circle
        /// </summary>
        public const string IosCloseCircle = "\uf14e";
        /// <summary>
        /// The ios today
        /// </summary>
        public const string IosToday = "\uf14f";
        /// <summary>
        /// The logo ionic
        /// </summary>
        public const string LogoIonic = "\uf150";
        /// <summary>
        /// The logo ionitron
        /// </summary>
        public const string LogoIonitron = "\uf151";
        /// <summary>
        /// The ios cloud circle
        /// </summary>
        public const string IosCloudCircle = "\uf152";
        /// <summary>
        /// The logo model s
        /// </summary>
        public const string LogoModelS = "\uf153";
        /// <summary>
        /// The ios cloud done
        /// </summary>
        public const string IosCloudDone = "\uf154";
        /// <summary>
        /// The ios code download
        /// </summary>
        public const string IosCodeDownload = "\uf155";
        /// <summary>
        /// The ios code working
        /// </summary>
        public const string IosCodeWorking = "\uf156";
        /// <summary>
        /// The ios code
        /// </summary>
        public const string IosCode = "\uf157";
        /// <summary>
        /// The MD add circle outline
        /// </summary>
        public const string MdAddCircleOutline = "\uf158";
        /// <summary>
        /// The ios color fill
        /// </summary>
        public const string IosColorFill = "\uf159";
        /// <summary>
        /// The MD airplane
        /// </summary>
        public const string MdAirplane = "\uf15a";
        /// <summary>
        /// The ios color palette
        /// </summary>
        public const string IosColorPalette = "\uf15b";
        /// <summary>
        /// The ios square outline
        /// </summary>
        public const string IosSquareOutline = "\uf15c";
        /// <summary>
        /// The ios compass
        /// </summary>
        public const string IosCompass = "\uf15d";
        /// <summary>
        /// The logo polymer
        /// </summary>
        public const string LogoPolymer = "\uf15e";
        /// <summary>
        /// The ios construct
        /// </summary>
        public const string IosConstruct = "\uf15f";
        /// <summary>
        /// The MD bed
        /// </summary>
        public const string MdBed = "\uf160";
        /// <summary>
        /// The ios contacts
        /// </summary>
        public const string IosContacts = "\uf161";
        /// <summary>
        /// The ios contract
        /// </summary>
        public const string IosContract = "\uf162";
        /// <summary>
        /// The ios contrast
        /// </summary>
        public const string IosContrast = "\uf163";
        /// <summary>
        /// The MD cellular
        /// </summary>
        public const string MdCellular = "\uf164";
        /// <summary>
        /// The ios create
        /// </summary>
        public const string IosCreate = "\uf165";
        /// <summary>
        /// The MD close circle outline
        /// </summary>
        public const string MdCloseCircleOutline = "\uf166";
        /// <summary>
        /// The MD heart dislike
        /// </summary>
        public const string MdHeartDislike = "\uf167";
        /// <summary>
        /// The ios cube
        /// </summary>
        public const string IosCube = "\uf168";
        /// <summary>
        /// The MD flash off
        /// </summary>
        public const string MdFlashOff = "\uf169";
        /// <summary>
        /// The ios cut
        /// </summary>
        public const string IosCut = "\uf16a";
        /// <summary>
        /// The MD flashlight
        /// </summary>
        public const string MdFlashlight = "\uf16b";
        /// <summary>
        /// The ios desktop
        /// </summary>
        public const string IosDesktop = "\uf16c";
        /// <summary>
        /// The MD help circle outline
        /// </summary>
        public const string MdHelpCircleOutline = "\uf16d";
        /// <summary>
        /// The ios disc
        /// </summary>
        public const string IosDisc = "\uf16e";
        /// <summary>
        /// The MD information circle outline
        /// </summary>
        public const string MdInformationCircleOutline = "\uf16f";
        /// <summary>
        /// The ios document
        /// </summary>
        public const string IosDocument = "\uf170";
        /// <summary>
        /// The ios done all
        /// </summary>
        public const string IosDoneAll = "\uf171";
        /// <summary>
        /// The MD mail unread
        /// </summary>
        public const string MdMailUnread = "\uf172";
        /// <summary>
        /// The ios easel
        /// </summary>
        public const string IosEasel = "\uf173";
        /// <summary>
        /// The MD play circle
        /// </summary>
        public const string MdPlayCircle = "\uf174";
        /// <summary>
        /// The ios egg
        /// </summary>
        public const string IosEgg = "\uf175";
        /// <summary>
        /// The MD remove circle outline
        /// </summary>
        public const string MdRemoveCircleOutline = "\uf176";
        /// <summary>
        /// The ios exit
        /// </summary>
        public const string IosExit = "\uf177";
        /// <summary>
        /// The ios expand
        /// </summary>
        public const string IosExpand = "\uf178";
        /// <summary>
        /// The MD rocket
        /// </summary>
        public const string MdRocket = "\uf179";
        /// <summary>
        /// The ios eye off
        /// </summary>
        public const string IosEyeOff = "\uf17a";
        /// <summary>
        /// The ios female
        /// </summary>
        public const string IosFemale = "\uf17b";
        /// <summary>
        /// The ios finger print
        /// </summary>
        public const string IosFingerPrint = "\uf17c";
        /// <summary>
        /// The MD today
        /// </summary>
        public const string MdToday = "\uf17d";
        /// <summary>
        /// The ios flash
        /// </summary>
        public const string IosFlash = "\uf17e";
        /// <summary>
        /// The MD tv
        /// </summary>
        public const string MdTv = "\uf17f";
        /// <summary>
        /// The ios folder open
        /// </summary>
        public const string IosFolderOpen = "\uf180";
        /// <summary>
        /// The logo game controller b
        /// </summary>
        public const string LogoGameControllerB = "\uf181";
        /// <summary>
        /// The ios funnel
        /// </summary>
        public const string IosFunnel = "\uf182";
        /// <summary>
        /// The ios git branch
        /// </summary>
        public const string IosGitBranch = "\uf183";
        /// <summary>
        /// The ios git commit
        /// </summary>
        public const string IosGitCommit = "\uf184";
        /// <summary>
        /// The ios git compare
        /// </summary>
        public const string IosGitCompare = "\uf185";
        /// <summary>
        /// The ios git merge
        /// </summary>
        public const string IosGitMerge = "\uf186";
        /// <summary>
        /// The ios git network
        /// </summary>
        public const string IosGitNetwork = "\uf187";
        /// <summary>
        /// The ios git pull request
        /// </summary>
        public const string IosGitPullRequest = "\uf188";
        /// <summary>
        /// The ios journal
        /// </summary>
        public const string IosJournal = "\uf189";
        /// <summary>
        /// The ios globe
        /// </summary>
        public const string IosGlobe = "\uf18a";
        /// <summary>
        /// The ios wallet
        /// </summary>
        public const string IosWallet = "\uf18b";
        /// <summary>
        /// The ios grid
        /// </summary>
        public const string IosGrid = "\uf18c";
        /// <summary>
        /// The MD journal
        /// </summary>
        public const string MdJournal = "\uf18d";
        /// <summary>
        /// The ios hammer
        /// </summary>
        public const string IosHammer = "\uf18e";
        /// <summary>
        /// The MD wallet
        /// </summary>
        public const string MdWallet = "\uf18f";
        /// <summary>
        /// The ios hand
        /// </summary>
        public const string IosHand = "\uf190";
        /// <summary>
        /// The ios gift
        /// </summary>
        public const string IosGift = "\uf191";
        /// <summary>
        /// The ios happy
        /// </summary>
        public const string IosHappy = "\uf192";
        /// <summary>
        /// The logo bitbucket
        /// </summary>
        public const string LogoBitbucket = "\uf193";
        /// <summary>
        /// The ios headset
        /// </summary>
        public const string IosHeadset = "\uf194";
        /// <summary>
        /// The logo npm
        /// </summary>
        public const string LogoNpm = "\uf195";
        /// <summary>
        /// The ios help buoy
        /// </summary>
        public const string IosHelpBuoy = "\uf196";
        /// <summary>
        /// The ios help circle outline
        /// </summary>
        public const string IosHelpCircleOutline = "\uf197";
        /// <summary>
        /// The ios help circle
        /// </summary>
        public const string IosHelpCircle = "\uf198";
        /// <summary>
        /// The MD gift
        /// </summary>
        public const string MdGift = "\uf199";
        /// <summary>
        /// The ios ice cream
        /// </summary>
        public const string IosIceCream = "\uf19a";
        /// <summary>
        /// The ios heart empty
        /// </summary>
        public const string IosHeartEmpty = "\uf19b";
        /// <summary>
        /// The ios image
        /// </summary>
        public const string IosImage = "\uf19c";
        /// <summary>
        /// The ios heart half
        /// </summary>
        public const string IosHeartHalf = "\uf19d";
        /// <summary>
        /// The ios images
        /// </summary>
        public const string IosImages = "\uf19e";
        /// <summary>
        /// The ios information circle outline
        /// </summary>
        public const string IosInformationCircleOutline = "\uf19f";
        /// <summary>
        /// The ios information circle
        /// </summary>
        public const string IosInformationCircle = "\uf1a0";
        /// <summary>
        /// The MD heart empty
        /// </summary>
        public const string MdHeartEmpty = "\uf1a1";
        /// <summary>
        /// The MD heart half
        /// </summary>
        public const string MdHeartHalf = "\uf1a2";
        /// <summary>
        /// The ios business
        /// </summary>
        public const string IosBusiness = "\uf1a3";
        /// <summary>
        /// The MD business
        /// </summary>
        public const string MdBusiness = "\uf1a4";
        /// <summary>
        /// The ios jet
        /// </summary>
        public const string IosJet = "\uf1a5";
        /// <summary>
        /// The ios save
        /// </summary>
        public const string IosSave = "\uf1a6";
        /// <summary>
        /// The ios key
        /// </summary>
        public const string IosKey = "\uf1a7";
        /// <summary>
        /// The ios laptop
        /// </summary>
        public const string IosLaptop = "\uf1a8";
        /// <summary>
        /// The MD save
        /// </summary>
        public const string MdSave = "\uf1a9";
        /// <summary>
        /// The ios leaf
        /// </summary>
        public const string IosLeaf = "\uf1aa";
        /// <summary>
        /// The ios fitness
        /// </summary>
        public const string IosFitness = "\uf1ab";
        /// <summary>
        /// The MD fitness
        /// </summary>
        public const string MdFitness = "\uf1ac";
        /// <summary>
        /// The ios locate
        /// </summary>
        public const string IosLocate = "\uf1ae";
        /// <summary>
        /// The ios lock
        /// </summary>
        public const string IosLock = "\uf1b0";
        /// <summary>
        /// The ios log in
        /// </summary>
        public const string IosLogIn = "\uf1b1";
        /// <summary>
        /// The ios log out
        /// </summary>
        public const string IosLogOut = "\uf1b2";
        /// <summary>
        /// The ios magnet
        /// </summary>
        public const string IosMagnet = "\uf1b4";
        /// <summary>
        /// The ios mail open
        /// </summary>
        public const string IosMailOpen = "\uf1b6";
        /// <summary>
        /// The ios mail
        /// </summary>
        public const string IosMail = "\uf1b8";
        /// <summary>
        /// The ios male
        /// </summary>
        public const string IosMale = "\uf1b9";
        /// <summary>
        /// The ios man
        /// </summary>
        public const string IosMan = "\uf1bb";
        /// <summary>
        /// The ios map
        /// </summary>
        public const string IosMap = "\uf1bd";
        /// <summary>
        /// The ios medal
        /// </summary>
        public const string IosMedal = "\uf1bf";
        /// <summary>
        /// The ios megaphone
        /// </summary>
        public const string IosMegaphone = "\uf1c1";
        /// <summary>
        /// The ios menu
        /// </summary>
        public const string IosMenu = "\uf1c3";
        /// <summary>
        /// The ios microphone
        /// </summary>
        public const string IosMicrophone = "\uf1c6";
        /// <summary>
        /// The ios more
        /// </summary>
        public const string IosMore = "\uf1c8";
        /// <summary>
        /// The MD more
        /// </summary>
        public const string MdMore = "\uf1c9";
        /// <summary>
        /// The ios move
        /// </summary>
        public const string IosMove = "\uf1cb";
        /// <summary>
        /// The ios notifications off
        /// </summary>
        public const string IosNotificationsOff = "\uf1d1";
        /// <summary>
        /// The ios notifications
        /// </summary>
        public const string IosNotifications = "\uf1d3";
        /// <summary>
        /// The ios nuclear
        /// </summary>
        public const string IosNuclear = "\uf1d5";
        /// <summary>
        /// The ios open
        /// </summary>
        public const string IosOpen = "\uf1d7";
        /// <summary>
        /// The ios options
        /// </summary>
        public const string IosOptions = "\uf1d9";
        /// <summary>
        /// The ios outlet
        /// </summary>
        public const string IosOutlet = "\uf1db";
        /// <summary>
        /// The ios paper plane
        /// </summary>
        public const string IosPaperPlane = "\uf1dd";
        /// <summary>
        /// The ios partly sunny
        /// </summary>
        public const string IosPartlySunny = "\uf1df";
        /// <summary>
        /// The ios person add
        /// </summary>
        public const string IosPersonAdd = "\uf1e1";
        /// <summary>
        /// The ios phone landscape
        /// </summary>
        public const string IosPhoneLandscape = "\uf1e2";
        /// <summary>
        /// The ios phone portrait
        /// </summary>
        public const string IosPhonePortrait = "\uf1e3";
        /// <summary>
        /// The ios pin
        /// </summary>
        public const string IosPin = "\uf1e5";
        /// <summary>
        /// The ios pizza
        /// </summary>
        public const string IosPizza = "\uf1e7";
        /// <summary>
        /// The ios planet
        /// </summary>
        public const string IosPlanet = "\uf1eb";
        /// <summary>
        /// The ios podium
        /// </summary>
        public const string IosPodium = "\uf1ed";
        /// <summary>
        /// The ios power
        /// </summary>
        public const string IosPower = "\uf1ef";
        /// <summary>
        /// The ios print
        /// </summary>
        public const string IosPrint = "\uf1f1";
        /// <summary>
        /// The ios qr scanner
        /// </summary>
        public const string IosQrScanner = "\uf1f3";
        /// <summary>
        /// The ios quote
        /// </summary>
        public const string IosQuote = "\uf1f5";
        /// <summary>
        /// The ios radio button off
        /// </summary>
        public const string IosRadioButtonOff = "\uf1f6";
        /// <summary>
        /// The ios radio button on
        /// </summary>
        public const string IosRadioButtonOn = "\uf1f7";
        /// <summary>
        /// The ios radio
        /// </summary>
        public const string IosRadio = "\uf1f9";
        /// <summary>
        /// The ios remove circle outline
        /// </summary>
        public const string IosRemoveCircleOutline = "\uf1fa";
        /// <summary>
        /// The ios remove circle
        /// </summary>
        public const string IosRemoveCircle = "\uf1fb";
        /// <summary>
        /// The ios remove
        /// </summary>
        public const string IosRemove = "\uf1fc";
        /// <summary>
        /// The ios reorder
        /// </summary>
        public const string IosReorder = "\uf1fd";
        /// <summary>
        /// The ios repeat
        /// </summary>
        public const string IosRepeat = "\uf1fe";
        /// <summary>
        /// The ios resize
        /// </summary>
        public const string IosResize = "\uf1ff";
        /// <summary>
        /// The ios restaurant
        /// </summary>
        public const string IosRestaurant = "\uf201";
        /// <summary>
        /// The ios return left
        /// </summary>
        public const string IosReturnLeft = "\uf202";
        /// <summary>
        /// The ios return right
        /// </summary>
        public const string IosReturnRight = "\uf203";
        /// <summary>
        /// The ios ribbon
        /// </summary>
        public const string IosRibbon = "\uf205";
        /// <summary>
        /// The ios sad
        /// </summary>
        public const string IosSad = "\uf207";
        /// <summary>
        /// The ios school
        /// </summary>
        public const string IosSchool = "\uf209";
        /// <summary>
        /// The ios send
        /// </summary>
        public const string IosSend = "\uf20c";
        /// <summary>
        /// The ios share alt
        /// </summary>
        public const string IosShareAlt = "\uf20f";
        /// <summary>
        /// The ios share
        /// </summary>
        public const string IosShare = "\uf211";
        /// <summary>
        /// The ios shirt
        /// </summary>
        public const string IosShirt = "\uf213";
        /// <summary>
        /// The ios skip backward
        /// </summary>
        public const string IosSkipBackward = "\uf215";
        /// <summary>
        /// The ios skip forward
        /// </summary>
        public const string IosSkipForward = "\uf217";
        /// <summary>
        /// The ios snow
        /// </summary>
        public const string IosSnow = "\uf218";
        /// <summary>
        /// The ios square
        /// </summary>
        public const string IosSquare = "\uf21a";
        /// <summary>
        /// The ios stats
        /// </summary>
        public const string IosStats = "\uf21c";
        /// <summary>
        /// The ios subway
        /// </summary>
        public const string IosSubway = "\uf21e";
        /// <summary>
        /// The ios swap
        /// </summary>
        public const string IosSwap = "\uf21f";
        /// <summary>
        /// The ios switch
        /// </summary>
        public const string IosSwitch = "\uf221";
        /// <summary>
        /// The ios sync
        /// </summary>
        public const string IosSync = "\uf222";
        /// <summary>
        /// The ios tablet landscape
        /// </summary>
        public const string IosTabletLandscape = "\uf223";
        /// <summary>
        /// The logo android
        /// </summary>
        public const string LogoAndroid = "\uf225";
        /// <summary>
        /// The logo angular
        /// </summary>
        public const string LogoAngular = "\uf227";
        /// <summary>
        /// The MD refresh circle
        /// </summary>
        public const string MdRefreshCircle = "\uf228";
        /// <summary>
        /// The logo apple
        /// </summary>
        public const string LogoApple = "\uf229";
        /// <summary>
        /// The ios link
        /// </summary>
        public const string IosLink = "\uf22a";
        /// <summary>
        /// The logo bitcoin
        /// </summary>
        public const string LogoBitcoin = "\uf22b";
        /// <summary>
        /// The logo buffer
        /// </summary>
        public const string LogoBuffer = "\uf22d";
        /// <summary>
        /// The MD link
        /// </summary>
        public const string MdLink = "\uf22e";
        /// <summary>
        /// The logo chrome
        /// </summary>
        public const string LogoChrome = "\uf22f";
        /// <summary>
        /// The logo codepen
        /// </summary>
        public const string LogoCodepen = "\uf230";
        /// <summary>
        /// The logo css3
        /// </summary>
        public const string LogoCss3 = "\uf231";
        /// <summary>
        /// The logo designernews
        /// </summary>
        public const string LogoDesignernews = "\uf232";
        /// <summary>
        /// The logo dribbble
        /// </summary>
        public const string LogoDribbble = "\uf233";
        /// <summary>
        /// The logo dropbox
        /// </summary>
        public const string LogoDropbox = "\uf234";
        /// <summary>
        /// The logo euro
        /// </summary>
        public const string LogoEuro = "\uf235";
        /// <summary>
        /// The logo facebook
        /// </summary>
        public const string LogoFacebook = "\uf236";
        /// <summary>
        /// The logo foursquare
        /// </summary>
        public const string LogoFoursquare = "\uf237";
        /// <summary>
        /// The logo freebsd devil
        /// </summary>
        public const string LogoFreebsdDevil = "\uf238";
        /// <summary>
        /// The logo github
        /// </summary>
        public const string LogoGithub = "\uf239";
        /// <summary>
        /// The logo google
        /// </summary>
        public const string LogoGoogle = "\uf23a";
        /// <summary>
        /// The logo googleplus
        /// </summary>
        public const string LogoGoogleplus = "\uf23b";
        /// <summary>
        /// The logo hackernews
        /// </summary>
        public const string LogoHackernews = "\uf23c";
        /// <summary>
        /// The logo html5
        /// </summary>
        public const string LogoHtml5 = "\uf23d";
        /// <summary>
        /// The logo instagram
        /// </summary>
        public const string LogoInstagram = "\uf23e";
        /// <summary>
        /// The logo javascript
        /// </summary>
        public const string LogoJavascript = "\uf23f";
        /// <summary>
        /// The logo linkedin
        /// </summary>
        public const string LogoLinkedin = "\uf240";
        /// <summary>
        /// The logo markdown
        /// </summary>
        public const string LogoMarkdown = "\uf241";
        /// <summary>
        /// The logo nodejs
        /// </summary>
        public const string LogoNodejs = "\uf242";
        /// <summary>
        /// The logo octocat
        /// </summary>
        public const string LogoOctocat = "\uf243";
        /// <summary>
        /// The logo pinterest
        /// </summary>
        public const string LogoPinterest = "\uf244";
        /// <summary>
        /// The logo playstation
        /// </summary>
        public const string LogoPlaystation = "\uf245";
        /// <summary>
        /// The logo python
        /// </summary>
        public const string LogoPython = "\uf246";
        /// <summary>
        /// The logo reddit
        /// </summary>
        public const string LogoReddit = "\uf247";
        /// <summary>
        /// The logo rss
        /// </summary>
        public const string LogoRss = "\uf248";
        /// <summary>
        /// The logo sass
        /// </summary>
        public const string LogoSass = "\uf249";
        /// <summary>
        /// The logo skype
        /// </summary>
        public const string LogoSkype = "\uf24a";
        /// <summary>
        /// The logo snapchat
        /// </summary>
        public const string LogoSnapchat = "\uf24b";
        /// <summary>
        /// The logo steam
        /// </summary>
        public const string LogoSteam = "\uf24c";
        /// <summary>
        /// The logo tumblr
        /// </summary>
        public const string LogoTumblr = "\uf24d";
        /// <summary>
        /// The ios tablet portrait
        /// </summary>
        public const string IosTabletPortrait = "\uf24e";
        /// <summary>
        /// The ios text
        /// </summary>
        public const string IosText = "\uf250";
        /// <summary>
        /// The ios thermometer
        /// </summary>
        public const string IosThermometer = "\uf252";
        /// <summary>
        /// The ios thumbs down
        /// </summary>
        public const string IosThumbsDown = "\uf254";
        /// <summary>
        /// The ios thumbs up
        /// </summary>
        public const string IosThumbsUp = "\uf256";
        /// <summary>
        /// The ios train
        /// </summary>
        public const string IosTrain = "\uf258";
        /// <summary>
        /// The ios transgender
        /// </summary>
        public const string IosTransgender = "\uf259";
        /// <summary>
        /// The ios trending down
        /// </summary>
        public const string IosTrendingDown = "\uf25a";
        /// <summary>
        /// The ios trending up
        /// </summary>
        public const string IosTrendingUp = "\uf25b";
        /// <summary>
        /// The ios trophy
        /// </summary>
        public const string IosTrophy = "\uf25d";
        /// <summary>
        /// The ios umbrella
        /// </summary>
        public const string IosUmbrella = "\uf25f";
        /// <summary>
        /// The ios unlock
        /// </summary>
        public const string IosUnlock = "\uf261";
        /// <summary>
        /// The ios volume mute
        /// </summary>
        public const string IosVolumeMute = "\uf263";
        /// <summary>
        /// The ios volume off
        /// </summary>
        public const string IosVolumeOff = "\uf264";
        /// <summary>
        /// The ios walk
        /// </summary>
        public const string IosWalk = "\uf266";
        /// <summary>
        /// The ios warning
        /// </summary>
        public const string IosWarning = "\uf268";
        /// <summary>
        /// The ios watch
        /// </summary>
        public const string IosWatch = "\uf269";
        /// <summary>
        /// The ios water
        /// </summary>
        public const string IosWater = "\uf26b";
        /// <summary>
        /// The ios wifi
        /// </summary>
        public const string IosWifi = "\uf26d";
        /// <summary>
        /// The ios wine
        /// </summary>
        public const string IosWine = "\uf26f";
        /// <summary>
        /// The ios woman
        /// </summary>
        public const string IosWoman = "\uf271";
        /// <summary>
        /// The MD add circle
        /// </summary>
        public const string MdAddCircle = "\uf272";
        /// <summary>
        /// The MD add
        /// </summary>
        public const string MdAdd = "\uf273";
        /// <summary>
        /// The MD alarm
        /// </summary>
        public const string MdAlarm = "\uf274";
        /// <summary>
        /// The MD albums
        /// </summary>
        public const string MdAlbums = "\uf275";
        /// <summary>
        /// The MD alert
        /// </summary>
        public const string MdAlert = "\uf276";
        /// <summary>
        /// The MD american football
        /// </summary>
        public const string MdAmericanFootball = "\uf277";
        /// <summary>
        /// The MD analytics
        /// </summary>
        public const string MdAnalytics = "\uf278";
        /// <summary>
        /// The MD aperture
        /// </summary>
        public const string MdAperture = "\uf279";
        /// <summary>
        /// The MD apps
        /// </summary>
        public const string MdApps = "\uf27a";
        /// <summary>
        /// The MD appstore
        /// </summary>
        public const string MdAppstore = "\uf27b";
        /// <summary>
        /// The MD archive
        /// </summary>
        public const string MdArchive = "\uf27c";
        /// <summary>
        /// The MD arrow back
        /// </summary>
        public const string MdArrowBack = "\uf27d";
        /// <summary>
        /// The MD arrow down
        /// </summary>
        public const string MdArrowDown = "\uf27e";
        /// <summary>
        /// The MD arrow dropdown circle
        /// </summary>
        public const string MdArrowDropdownCircle = "\uf27f";
        /// <summary>
        /// The MD arrow dropdown
        /// </summary>
        public const string MdArrowDropdown = "\uf280";
        /// <summary>
        /// The MD arrow dropleft circle
        /// </summary>
        public const string MdArrowDropleftCircle = "\uf281";
        /// <summary>
        /// The MD arrow dropleft
        /// </summary>
        public const string MdArrowDropleft = "\uf282";
        /// <summary>
        /// The MD arrow dropright circle
        /// </summary>
        public const string MdArrowDroprightCircle = "\uf283";
        /// <summary>
        /// The MD arrow dropright
        /// </summary>
        public const string MdArrowDropright = "\uf284";
        /// <summary>
        /// The MD arrow dropup circle
        /// </summary>
        public const string MdArrowDropupCircle = "\uf285";
        /// <summary>
        /// The MD arrow dropup
        /// </summary>
        public const string MdArrowDropup = "\uf286";
        /// <summary>
        /// The MD arrow forward
        /// </summary>
        public const string MdArrowForward = "\uf287";
        /// <summary>
        /// The MD arrow round back
        /// </summary>
        public const string MdArrowRoundBack = "\uf288";
        /// <summary>
        /// The MD arrow round down
        /// </summary>
        public const string MdArrowRoundDown = "\uf289";
        /// <summary>
        /// The MD arrow round forward
        /// </summary>
        public const string MdArrowRoundForward = "\uf28a";
        /// <summary>
        /// The MD arrow round up
        /// </summary>
        public const string MdArrowRoundUp = "\uf28b";
        /// <summary>
        /// The MD arrow up
        /// </summary>
        public const string MdArrowUp = "\uf28c";
        /// <summary>
        /// The MD at
        /// </summary>
        public const string MdAt = "\uf28d";
        /// <summary>
        /// The MD attach
        /// </summary>
        public const string MdAttach = "\uf28e";
        /// <summary>
        /// The MD backspace
        /// </summary>
        public const string MdBackspace = "\uf28f";
        /// <summary>
        /// The MD barcode
        /// </summary>
        public const string MdBarcode = "\uf290";
        /// <summary>
        /// The MD baseball
        /// </summary>
        public const string MdBaseball = "\uf291";
        /// <summary>
        /// The MD basket
        /// </summary>
        public const string MdBasket = "\uf292";
        /// <summary>
        /// The MD basketball
        /// </summary>
        public const string MdBasketball = "\uf293";
        /// <summary>
        /// The MD battery charging
        /// </summary>
        public const string MdBatteryCharging = "\uf294";
        /// <summary>
        /// The MD battery dead
        /// </summary>
        public const string MdBatteryDead = "\uf295";
        /// <summary>
        /// The MD battery full
        /// </summary>
        public const string MdBatteryFull = "\uf296";
        /// <summary>
        /// The MD beaker
        /// </summary>
        public const string MdBeaker = "\uf297";
        /// <summary>
        /// The MD beer
        /// </summary>
        public const string MdBeer = "\uf298";
        /// <summary>
        /// The MD bicycle
        /// </summary>
        public const string MdBicycle = "\uf299";
        /// <summary>
        /// The MD bluetooth
        /// </summary>
        public const string MdBluetooth = "\uf29a";
        /// <summary>
        /// The MD boat
        /// </summary>
        public const string MdBoat = "\uf29b";
        /// <summary>
        /// The MD body
        /// </summary>
        public const string MdBody = "\uf29c";
        /// <summary>
        /// The MD bonfire
        /// </summary>
        public const string MdBonfire = "\uf29d";
        /// <summary>
        /// The MD book
        /// </summary>
        public const string MdBook = "\uf29e";
        /// <summary>
        /// The MD bookmark
        /// </summary>
        public const string MdBookmark = "\uf29f";
        /// <summary>
        /// The MD bookmarks
        /// </summary>
        public const string MdBookmarks = "\uf2a0";
        /// <summary>
        /// The MD bowtie
        /// </summary>
        public const string MdBowtie = "\uf2a1";
        /// <summary>
        /// The MD briefcase
        /// </summary>
        public const string MdBriefcase = "\uf2a2";
        /// <summary>
        /// The MD browsers
        /// </summary>
        public const string MdBrowsers = "\uf2a3";
        /// <summary>
        /// The MD brush
        /// </summary>
        public const string MdBrush = "\uf2a4";
        /// <summary>
        /// The MD bug
        /// </summary>
        public const string MdBug = "\uf2a5";
        /// <summary>
        /// The MD build
        /// </summary>
        public const string MdBuild = "\uf2a6";
        /// <summary>
        /// The MD bulb
        /// </summary>
        public const string MdBulb = "\uf2a7";
        /// <summary>
        /// The MD bus
        /// </summary>
        public const string MdBus = "\uf2a8";
        /// <summary>
        /// The MD cafe
        /// </summary>
        public const string MdCafe = "\uf2a9";
        /// <summary>
        /// The MD calculator
        /// </summary>
        public const string MdCalculator = "\uf2aa";
        /// <summary>
        /// The MD calendar
        /// </summary>
        public const string MdCalendar = "\uf2ab";
        /// <summary>
        /// The MD call
        /// </summary>
        public const string MdCall = "\uf2ac";
        /// <summary>
        /// The MD camera
        /// </summary>
        public const string MdCamera = "\uf2ad";
        /// <summary>
        /// The logo tux
        /// </summary>
        public const string LogoTux = "\uf2ae";
        /// <summary>
        /// The logo twitch
        /// </summary>
        public const string LogoTwitch = "\uf2af";
        /// <summary>
        /// The logo twitter
        /// </summary>
        public const string LogoTwitter = "\uf2b0";
        /// <summary>
        /// The logo usd
        /// </summary>
        public const string LogoUsd = "\uf2b1";
        /// <summary>
        /// The MD car
        /// </summary>
        public const string MdCar = "\uf2b2";
        /// <summary>
        /// The MD card
        /// </summary>
        public const string MdCard = "\uf2b3";
        /// <summary>
        /// The MD cart
        /// </summary>
        public const string MdCart = "\uf2b4";
        /// <summary>
        /// The MD cash
        /// </summary>
        public const string MdCash = "\uf2b5";
        /// <summary>
        /// The MD chatboxes
        /// </summary>
        public const string MdChatboxes = "\uf2b6";
        /// <summary>
        /// The MD chatbubbles
        /// </summary>
        public const string MdChatbubbles = "\uf2b7";
        /// <summary>
        /// The MD checkbox outline
        /// </summary>
        public const string MdCheckboxOutline = "\uf2b8";
        /// <summary>
        /// The MD checkbox
        /// </summary>
        public const string MdCheckbox = "\uf2b9";
        /// <summary>
        /// The MD checkmark circle outline
        /// </summary>
        public const string MdCheckmarkCircleOutline = "\uf2ba";
        /// <summary>
        /// The MD checkmark circle
        /// </summary>
        public const string MdCheckmarkCircle = "\uf2bb";
        /// <summary>
        /// The MD checkmark
        /// </summary>
        public const string MdCheckmark = "\uf2bc";
        /// <summary>
        /// The MD clipboard
        /// </summary>
        public const string MdClipboard = "\uf2bd";
        /// <summary>
        /// The MD clock
        /// </summary>
        public const string MdClock = "\uf2be";
        /// <summary>
        /// The MD close circle
        /// </summary>
        public const string MdCloseCircle = "\uf2bf";
        /// <summary>
        /// The MD close
        /// </summary>
        public const string MdClose = "\uf2c0";
        /// <summary>
        /// The MD cloud circle
        /// </summary>
        public const string MdCloudCircle = "\uf2c2";
        /// <summary>
        /// The MD cloud done
        /// </summary>
        public const string MdCloudDone = "\uf2c3";
        /// <summary>
        /// The logo vimeo
        /// </summary>
        public const string LogoVimeo = "\uf2c4";
        /// <summary>
        /// The logo whatsapp
        /// </summary>
        public const string LogoWhatsapp = "\uf2c5";
        /// <summary>
        /// The MD cloud download
        /// </summary>
        public const string MdCloudDownload = "\uf2c6";
        /// <summary>
        /// The MD cloud outline
        /// </summary>
        public const string MdCloudOutline = "\uf2c7";
        /// <summary>
        /// The MD cloud upload
        /// </summary>
        public const string MdCloudUpload = "\uf2c8";
        /// <summary>
        /// The MD cloud
        /// </summary>
        public const string MdCloud = "\uf2c9";
        /// <summary>
        /// The MD cloudy night
        /// </summary>
        public const string MdCloudyNight = "\uf2ca";
        /// <summary>
        /// The MD cloudy
        /// </summary>
        public const string MdCloudy = "\uf2cb";
        /// <summary>
        /// The MD code download
        /// </summary>
        public const string MdCodeDownload = "\uf2cc";
        /// <summary>
        /// The MD code working
        /// </summary>
        public const string MdCodeWorking = "\uf2cd";
        /// <summary>
        /// The MD code
        /// </summary>
        public const string MdCode = "\uf2ce";
        /// <summary>
        /// The MD cog
        /// </summary>
        public const string MdCog = "\uf2cf";
        /// <summary>
        /// The MD color fill
        /// </summary>
        public const string MdColorFill = "\uf2d0";
        /// <summary>
        /// The MD color filter
        /// </summary>
        public const string MdColorFilter = "\uf2d1";
        /// <summary>
        /// The MD color palette
        /// </summary>
        public const string MdColorPalette = "\uf2d2";
        /// <summary>
        /// The MD color wand
        /// </summary>
        public const string MdColorWand = "\uf2d3";
        /// <summary>
        /// The MD compass
        /// </summary>
        public const string MdCompass = "\uf2d4";
        /// <summary>
        /// The MD construct
        /// </summary>
        public const string MdConstruct = "\uf2d5";
        /// <summary>
        /// The MD contact
        /// </summary>
        public const string MdContact = "\uf2d6";
        /// <summary>
        /// The MD contacts
        /// </summary>
        public const string MdContacts = "\uf2d7";
        /// <summary>
        /// The MD contract
        /// </summary>
        public const string MdContract = "\uf2d8";
        /// <summary>
        /// The MD contrast
        /// </summary>
        public const string MdContrast = "\uf2d9";
        /// <summary>
        /// The MD copy
        /// </summary>
        public const string MdCopy = "\uf2da";
        /// <summary>
        /// The MD create
        /// </summary>
        public const string MdCreate = "\uf2db";
        /// <summary>
        /// The MD crop
        /// </summary>
        public const string MdCrop = "\uf2dc";
        /// <summary>
        /// The MD cube
        /// </summary>
        public const string MdCube = "\uf2dd";
        /// <summary>
        /// The MD cut
        /// </summary>
        public const string MdCut = "\uf2de";
        /// <summary>
        /// The MD desktop
        /// </summary>
        public const string MdDesktop = "\uf2df";
        /// <summary>
        /// The MD disc
        /// </summary>
        public const string MdDisc = "\uf2e0";
        /// <summary>
        /// The MD document
        /// </summary>
        public const string MdDocument = "\uf2e1";
        /// <summary>
        /// The MD done all
        /// </summary>
        public const string MdDoneAll = "\uf2e2";
        /// <summary>
        /// The MD download
        /// </summary>
        public const string MdDownload = "\uf2e3";
        /// <summary>
        /// The MD easel
        /// </summary>
        public const string MdEasel = "\uf2e4";
        /// <summary>
        /// The MD egg
        /// </summary>
        public const string MdEgg = "\uf2e5";
        /// <summary>
        /// The MD exit
        /// </summary>
        public const string MdExit = "\uf2e6";
        /// <summary>
        /// The MD expand
        /// </summary>
        public const string MdExpand = "\uf2e7";
        /// <summary>
        /// The MD eye off
        /// </summary>
        public const string MdEyeOff = "\uf2e8";
        /// <summary>
        /// The MD eye
        /// </summary>
        public const string MdEye = "\uf2e9";
        /// <summary>
        /// The MD fastforward
        /// </summary>
        public const string MdFastforward = "\uf2ea";
        /// <summary>
        /// The MD female
        /// </summary>
        public const string MdFemale = "\uf2eb";
        /// <summary>
        /// The MD filing
        /// </summary>
        public const string MdFiling = "\uf2ec";
        /// <summary>
        /// The MD film
        /// </summary>
        public const string MdFilm = "\uf2ed";
        /// <summary>
        /// The MD finger print
        /// </summary>
        public const string MdFingerPrint = "\uf2ee";
        /// <summary>
        /// The MD flag
        /// </summary>
        public const string MdFlag = "\uf2ef";
        /// <summary>
        /// The MD flame
        /// </summary>
        public const string MdFlame = "\uf2f0";
        /// <summary>
        /// The MD flash
        /// </summary>
        public const string MdFlash = "\uf2f1";
        /// <summary>
        /// The MD flask
        /// </summary>
        public const string MdFlask = "\uf2f2";
        /// <summary>
        /// The MD flower
        /// </summary>
        public const string MdFlower = "\uf2f3";
        /// <summary>
        /// The MD folder open
        /// </summary>
        public const string MdFolderOpen = "\uf2f4";
        /// <summary>
        /// The MD folder
        /// </summary>
        public const string MdFolder = "\uf2f5";
        /// <summary>
        /// The MD football
        /// </summary>
        public const string MdFootball = "\uf2f6";
        /// <summary>
        /// The MD funnel
        /// </summary>
        public const string MdFunnel = "\uf2f7";

        /// <summary>
        /// The MD git branch
        /// </summary>
        public const string MdGitBranch = "\uf2fa";
        /// <summary>
        /// The MD git commit
        /// </summary>
        public const string MdGitCommit = "\uf2fb";
        /// <summary>
        /// The MD git compare
        /// </summary>
        public const string MdGitCompare = "\uf2fc";
        /// <summary>
        /// The MD git merge
        /// </summary>
        public const string MdGitMerge = "\uf2fd";
        /// <summary>
        /// The MD git network
        /// </summary>
        public const string MdGitNetwork = "\uf2fe";
        /// <summary>
        /// The MD git pull request
        /// </summary>
        public const string MdGitPullRequest = "\uf2ff";
        /// <summary>
        /// The MD glasses
        /// </summary>
        public const string MdGlasses = "\uf300";
        /// <summary>
        /// The MD globe
        /// </summary>
        public const string MdGlobe = "\uf301";
        /// <summary>
        /// The MD grid
        /// </summary>
        public const string MdGrid = "\uf302";
        /// <summary>
        /// The MD hammer
        /// </summary>
        public const string MdHammer = "\uf303";
        /// <summary>
        /// The MD hand
        /// </summary>
        public const string MdHand = "\uf304";
        /// <summary>
        /// The MD happy
        /// </summary>
        public const string MdHappy = "\uf305";
        /// <summary>
        /// The MD headset
        /// </summary>
        public const string MdHeadset = "\uf306";
        /// <summary>
        /// The MD heart
        /// </summary>
        public const string MdHeart = "\uf308";
        /// <summary>
        /// The MD help buoy
        /// </summary>
        public const string MdHelpBuoy = "\uf309";
        /// <summary>
        /// The MD help circle
        /// </summary>
        public const string MdHelpCircle = "\uf30a";
        /// <summary>
        /// The MD help
        /// </summary>
        public const string MdHelp = "\uf30b";
        /// <summary>
        /// The MD home
        /// </summary>
        public const string MdHome = "\uf30c";
        /// <summary>
        /// The MD ice cream
        /// </summary>
        public const string MdIceCream = "\uf30d";
        /// <summary>
        /// The MD image
        /// </summary>
        public const string MdImage = "\uf30e";
        /// <summary>
        /// The MD images
        /// </summary>
        public const string MdImages = "\uf30f";
        /// <summary>
        /// The MD infinite
        /// </summary>
        public const string MdInfinite = "\uf310";
        /// <summary>
        /// The MD information circle
        /// </summary>
        public const string MdInformationCircle = "\uf311";
        /// <summary>
        /// The MD information
        /// </summary>
        public const string MdInformation = "\uf312";

        /// <summary>
        /// The MD jet
        /// </summary>
        public const string MdJet = "\uf315";
        /// <summary>
        /// The MD key
        /// </summary>
        public const string MdKey = "\uf316";
        /// <summary>
        /// The MD keypad
        /// </summary>
        public const string MdKeypad = "\uf317";
        /// <summary>
        /// The MD laptop
        /// </summary>
        public const string MdLaptop = "\uf318";
        /// <summary>
        /// The MD leaf
        /// </summary>
        public const string MdLeaf = "\uf319";
        /// <summary>
        /// The MD list box
        /// </summary>
        public const string MdListBox = "\uf31a";
        /// <summary>
        /// The MD list
        /// </summary>
        public const string MdList = "\uf31b";
        /// <summary>
        /// The MD locate
        /// </summary>
        public const string MdLocate = "\uf31c";
        /// <summary>
        /// The MD lock
        /// </summary>
        public const string MdLock = "\uf31d";
        /// <summary>
        /// The MD log in
        /// </summary>
        public const string MdLogIn = "\uf31e";
        /// <summary>
        /// The MD log out
        /// </summary>
        public const string MdLogOut = "\uf31f";
        /// <summary>
        /// The MD magnet
        /// </summary>
        public const string MdMagnet = "\uf320";
        /// <summary>
        /// The MD mail open
        /// </summary>
        public const string MdMailOpen = "\uf321";
        /// <summary>
        /// The MD mail
        /// </summary>
        public const string MdMail = "\uf322";
        /// <summary>
        /// The MD male
        /// </summary>
        public const string MdMale = "\uf323";
        /// <summary>
        /// The MD man
        /// </summary>
        public const string MdMan = "\uf324";
        /// <summary>
        /// The MD map
        /// </summary>
        public const string MdMap = "\uf325";
        /// <summary>
        /// The MD medal
        /// </summary>
        public const string MdMedal = "\uf326";
        /// <summary>
        /// The MD medical
        /// </summary>
        public const string MdMedical = "\uf327";
        /// <summary>
        /// The MD medkit
        /// </summary>
        public const string MdMedkit = "\uf328";
        /// <summary>
        /// The MD megaphone
        /// </summary>
        public const string MdMegaphone = "\uf329";
        /// <summary>
        /// The MD menu
        /// </summary>
        public const string MdMenu = "\uf32a";
        /// <summary>
        /// The MD mic off
        /// </summary>
        public const string MdMicOff = "\uf32b";
        /// <summary>
        /// The MD mic
        /// </summary>
        public const string MdMic = "\uf32c";
        /// <summary>
        /// The MD microphone
        /// </summary>
        public const string MdMicrophone = "\uf32d";
        /// <summary>
        /// The MD moon
        /// </summary>
        public const string MdMoon = "\uf32e";
        /// <summary>
        /// The logo windows
        /// </summary>
        public const string LogoWindows = "\uf32f";
        /// <summary>
        /// The logo wordpress
        /// </summary>
        public const string LogoWordpress = "\uf330";
        /// <summary>
        /// The MD move
        /// </summary>
        public const string MdMove = "\uf331";
        /// <summary>
        /// The MD musical note
        /// </summary>
        public const string MdMusicalNote = "\uf332";
        /// <summary>
        /// The MD musical notes
        /// </summary>
        public const string MdMusicalNotes = "\uf333";
        /// <summary>
        /// The MD navigate
        /// </summary>
        public const string MdNavigate = "\uf334";

        /// <summary>
        /// The MD notifications off
        /// </summary>
        public const string MdNotificationsOff = "\uf336";
        /// <summary>
        /// The MD notifications outline
        /// </summary>
        public const string MdNotificationsOutline = "\uf337";
        /// <summary>
        /// The MD notifications
        /// </summary>
        public const string MdNotifications = "\uf338";
        /// <summary>
        /// The MD nuclear
        /// </summary>
        public const string MdNuclear = "\uf339";
        /// <summary>
        /// The MD nutrition
        /// </summary>
        public const string MdNutrition = "\uf33a";
        /// <summary>
        /// The MD open
        /// </summary>
        public const string MdOpen = "\uf33b";
        /// <summary>
        /// The MD options
        /// </summary>
        public const string MdOptions = "\uf33c";
        /// <summary>
        /// The MD outlet
        /// </summary>
        public const string MdOutlet = "\uf33d";
        /// <summary>
        /// The MD paper plane
        /// </summary>
        public const string MdPaperPlane = "\uf33e";
        /// <summary>
        /// The MD paper
        /// </summary>
        public const string MdPaper = "\uf33f";
        /// <summary>
        /// The MD partly sunny
        /// </summary>
        public const string MdPartlySunny = "\uf340";
        /// <summary>
        /// The MD pause
        /// </summary>
        public const string MdPause = "\uf341";
        /// <summary>
        /// The MD paw
        /// </summary>
        public const string MdPaw = "\uf342";
        /// <summary>
        /// The MD people
        /// </summary>
        public const string MdPeople = "\uf343";
        /// <summary>
        /// The MD person add
        /// </summary>
        public const string MdPersonAdd = "\uf344";
        /// <summary>
        /// The MD person
        /// </summary>
        public const string MdPerson = "\uf345";
        /// <summary>
        /// The MD phone landscape
        /// </summary>
        public const string MdPhoneLandscape = "\uf346";
        /// <summary>
        /// The MD phone portrait
        /// </summary>
        public const string MdPhonePortrait = "\uf347";
        /// <summary>
        /// The MD photos
        /// </summary>
        public const string MdPhotos = "\uf348";
        /// <summary>
        /// The MD pie
        /// </summary>
        public const string MdPie = "\uf349";
        /// <summary>
        /// The MD pin
        /// </summary>
        public const string MdPin = "\uf34a";
        /// <summary>
        /// The MD pint
        /// </summary>
        public const string MdPint = "\uf34b";
        /// <summary>
        /// The logo xbox
        /// </summary>
        public const string LogoXbox = "\uf34c";
        /// <summary>
        /// The logo yahoo
        /// </summary>
        public const string LogoYahoo = "\uf34d";
        /// <summary>
        /// The logo yen
        /// </summary>
        public const string LogoYen = "\uf34e";
        /// <summary>
        /// The logo youtube
        /// </summary>
        public const string LogoYoutube = "\uf34f";

        /// <summary>
        /// The MD pizza
        /// </summary>
        public const string MdPizza = "\uf354";

        /// <summary>
        /// The MD planet
        /// </summary>
        public const string MdPlanet = "\uf356";
        /// <summary>
        /// The MD play
        /// </summary>
        public const string MdPlay = "\uf357";
        /// <summary>
        /// The MD podium
        /// </summary>
        public const string MdPodium = "\uf358";
        /// <summary>
        /// The MD power
        /// </summary>
        public const string MdPower = "\uf359";
        /// <summary>
        /// The MD pricetag
        /// </summary>
        public const string MdPricetag = "\uf35a";
        /// <summary>
        /// The MD pricetags
        /// </summary>
        public const string MdPricetags = "\uf35b";
        /// <summary>
        /// The MD print
        /// </summary>
        public const string MdPrint = "\uf35c";
        /// <summary>
        /// The MD pulse
        /// </summary>
        public const string MdPulse = "\uf35d";
        /// <summary>
        /// The MD qr scanner
        /// </summary>
        public const string MdQrScanner = "\uf35e";
        /// <summary>
        /// The MD quote
        /// </summary>
        public const string MdQuote = "\uf35f";
        /// <summary>
        /// The MD radio button off
        /// </summary>
        public const string MdRadioButtonOff = "\uf360";
        /// <summary>
        /// The MD radio button on
        /// </summary>
        public const string MdRadioButtonOn = "\uf361";
        /// <summary>
        /// The MD radio
        /// </summary>
        public const string MdRadio = "\uf362";
        /// <summary>
        /// The MD rainy
        /// </summary>
        public const string MdRainy = "\uf363";
        /// <summary>
        /// The MD recording
        /// </summary>
        public const string MdRecording = "\uf364";
        /// <summary>
        /// The MD redo
        /// </summary>
        public const string MdRedo = "\uf365";
        /// <summary>
        /// The MD refresh
        /// </summary>
        public const string MdRefresh = "\uf366";
        /// <summary>
        /// The MD remove circle
        /// </summary>
        public const string MdRemoveCircle = "\uf367";
        /// <summary>
        /// The MD remove
        /// </summary>
        public const string MdRemove = "\uf368";
        /// <summary>
        /// The MD reorder
        /// </summary>
        public const string MdReorder = "\uf369";
        /// <summary>
        /// The MD repeat
        /// </summary>
        public const string MdRepeat = "\uf36a";
        /// <summary>
        /// The MD resize
        /// </summary>
        public const string MdResize = "\uf36b";
        /// <summary>
        /// The MD restaurant
        /// </summary>
        public const string MdRestaurant = "\uf36c";
        /// <summary>
        /// The MD return left
        /// </summary>
        public const string MdReturnLeft = "\uf36d";
        /// <summary>
        /// The MD return right
        /// </summary>
        public const string MdReturnRight = "\uf36e";
        /// <summary>
        /// The MD reverse camera
        /// </summary>
        public const string MdReverseCamera = "\uf36f";
        /// <summary>
        /// The MD rewind
        /// </summary>
        public const string MdRewind = "\uf370";
        /// <summary>
        /// The MD ribbon
        /// </summary>
        public const string MdRibbon = "\uf371";
        /// <summary>
        /// The MD rose
        /// </summary>
        public const string MdRose = "\uf372";
        /// <summary>
        /// The MD sad
        /// </summary>
        public const string MdSad = "\uf373";
        /// <summary>
        /// The MD school
        /// </summary>
        public const string MdSchool = "\uf374";
        /// <summary>
        /// The MD search
        /// </summary>
        public const string MdSearch = "\uf375";
        /// <summary>
        /// The MD send
        /// </summary>
        public const string MdSend = "\uf376";
        /// <summary>
        /// The MD settings
        /// </summary>
        public const string MdSettings = "\uf377";
        /// <summary>
        /// The MD share alt
        /// </summary>
        public const string MdShareAlt = "\uf378";
        /// <summary>
        /// The MD share
        /// </summary>
        public const string MdShare = "\uf379";
        /// <summary>
        /// The MD shirt
        /// </summary>
        public const string MdShirt = "\uf37a";
        /// <summary>
        /// The MD shuffle
        /// </summary>
        public const string MdShuffle = "\uf37b";
        /// <summary>
        /// The MD skip backward
        /// </summary>
        public const string MdSkipBackward = "\uf37c";
        /// <summary>
        /// The MD skip forward
        /// </summary>
        public const string MdSkipForward = "\uf37d";
        /// <summary>
        /// The MD snow
        /// </summary>
        public const string MdSnow = "\uf37e";
        /// <summary>
        /// The MD speedometer
        /// </summary>
        public const string MdSpeedometer = "\uf37f";
        /// <summary>
        /// The MD square outline
        /// </summary>
        public const string MdSquareOutline = "\uf380";
        /// <summary>
        /// The MD square
        /// </summary>
        public const string MdSquare = "\uf381";
        /// <summary>
        /// The MD star half
        /// </summary>
        public const string MdStarHalf = "\uf382";
        /// <summary>
        /// The MD star outline
        /// </summary>
        public const string MdStarOutline = "\uf383";
        /// <summary>
        /// The MD star
        /// </summary>
        public const string MdStar = "\uf384";
        /// <summary>
        /// The MD stats
        /// </summary>
        public const string MdStats = "\uf385";
        /// <summary>
        /// The MD stopwatch
        /// </summary>
        public const string MdStopwatch = "\uf386";
        /// <summary>
        /// The MD subway
        /// </summary>
        public const string MdSubway = "\uf387";
        /// <summary>
        /// The MD sunny
        /// </summary>
        public const string MdSunny = "\uf388";
        /// <summary>
        /// The MD swap
        /// </summary>
        public const string MdSwap = "\uf389";
        /// <summary>
        /// The MD switch
        /// </summary>
        public const string MdSwitch = "\uf38a";
        /// <summary>
        /// The MD sync
        /// </summary>
        public const string MdSync = "\uf38b";
        /// <summary>
        /// The MD tablet landscape
        /// </summary>
        public const string MdTabletLandscape = "\uf38c";
        /// <summary>
        /// The MD tablet portrait
        /// </summary>
        public const string MdTabletPortrait = "\uf38d";
        /// <summary>
        /// The MD tennisball
        /// </summary>
        public const string MdTennisball = "\uf38e";
        /// <summary>
        /// The MD text
        /// </summary>
        public const string MdText = "\uf38f";
        /// <summary>
        /// The MD thermometer
        /// </summary>
        public const string MdThermometer = "\uf390";
        /// <summary>
        /// The MD thumbs down
        /// </summary>
        public const string MdThumbsDown = "\uf391";
        /// <summary>
        /// The MD thumbs up
        /// </summary>
        public const string MdThumbsUp = "\uf392";
        /// <summary>
        /// The MD thunderstorm
        /// </summary>
        public const string MdThunderstorm = "\uf393";
        /// <summary>
        /// The MD time
        /// </summary>
        public const string MdTime = "\uf394";
        /// <summary>
        /// The MD timer
        /// </summary>
        public const string MdTimer = "\uf395";
        /// <summary>
        /// The MD train
        /// </summary>
        public const string MdTrain = "\uf396";
        /// <summary>
        /// The MD transgender
        /// </summary>
        public const string MdTransgender = "\uf397";
        /// <summary>
        /// The MD trash
        /// </summary>
        public const string MdTrash = "\uf398";
        /// <summary>
        /// The MD trending down
        /// </summary>
        public const string MdTrendingDown = "\uf399";
        /// <summary>
        /// The MD trending up
        /// </summary>
        public const string MdTrendingUp = "\uf39a";
        /// <summary>
        /// The MD trophy
        /// </summary>
        public const string MdTrophy = "\uf39b";
        /// <summary>
        /// The MD umbrella
        /// </summary>
        public const string MdUmbrella = "\uf39c";
        /// <summary>
        /// The MD undo
        /// </summary>
        public const string MdUndo = "\uf39d";
        /// <summary>
        /// The MD unlock
        /// </summary>
        public const string MdUnlock = "\uf39e";
        /// <summary>
        /// The MD videocam
        /// </summary>
        public const string MdVideocam = "\uf39f";

        /// <summary>
        /// The MD volume mute
        /// </summary>
        public const string MdVolumeMute = "\uf3a1";
        /// <summary>
        /// The MD volume off
        /// </summary>
        public const string MdVolumeOff = "\uf3a2";

        /// <summary>
        /// The MD walk
        /// </summary>
        public const string MdWalk = "\uf3a4";
        /// <summary>
        /// The MD warning
        /// </summary>
        public const string MdWarning = "\uf3a5";
        /// <summary>
        /// The MD watch
        /// </summary>
        public const string MdWatch = "\uf3a6";
        /// <summary>
        /// The MD water
        /// </summary>
        public const string MdWater = "\uf3a7";
        /// <summary>
        /// The MD wifi
        /// </summary>
        public const string MdWifi = "\uf3a8";
        /// <summary>
        /// The MD wine
        /// </summary>
        public const string MdWine = "\uf3a9";
        /// <summary>
        /// The MD woman
        /// </summary>
        public const string MdWoman = "\uf3aa";

        /// <summary>
        /// The ios alarm
        /// </summary>
        public const string IosAlarm = "\uf3c8";
        /// <summary>
        /// The ios albums
        /// </summary>
        public const string IosAlbums = "\uf3ca";
        /// <summary>
        /// The ios analytics
        /// </summary>
        public const string IosAnalytics = "\uf3ce";

        /// <summary>
        /// The ios arrow back
        /// </summary>
        public const string IosArrowBack = "\uf3cf";
        /// <summary>
        /// The ios arrow down
        /// </summary>
        public const string IosArrowDown = "\uf3d0";
        /// <summary>
        /// The ios arrow forward
        /// </summary>
        public const string IosArrowForward = "\uf3d1";

        /// <summary>
        /// The ios arrow up
        /// </summary>
        public const string IosArrowUp = "\uf3d8";
        /// <summary>
        /// The ios at
        /// </summary>
        public const string IosAt = "\uf3da";
        /// <summary>
        /// The ios barcode
        /// </summary>
        public const string IosBarcode = "\uf3dc";
        /// <summary>
        /// The ios baseball
        /// </summary>
        public const string IosBaseball = "\uf3de";
        /// <summary>
        /// The ios basketball
        /// </summary>
        public const string IosBasketball = "\uf3e0";

        /// <summary>
        /// The ios body
        /// </summary>
        public const string IosBody = "\uf3e4";

        /// <summary>
        /// The ios book
        /// </summary>
        public const string IosBook = "\uf3e8";
        /// <summary>
        /// The ios bookmarks
        /// </summary>
        public const string IosBookmarks = "\uf3ea";

        /// <summary>
        /// The ios briefcase
        /// </summary>
        public const string IosBriefcase = "\uf3ee";
        /// <summary>
        /// The ios browsers
        /// </summary>
        public const string IosBrowsers = "\uf3f0";

        /// <summary>
        /// The ios calculator
        /// </summary>
        public const string IosCalculator = "\uf3f2";
        /// <summary>
        /// The ios calendar
        /// </summary>
        public const string IosCalendar = "\uf3f4";
        /// <summary>
        /// The ios camera
        /// </summary>
        public const string IosCamera = "\uf3f6";
        /// <summary>
        /// The ios cart
        /// </summary>
        public const string IosCart = "\uf3f8";
        /// <summary>
        /// The ios chatboxes
        /// </summary>
        public const string IosChatboxes = "\uf3fa";

        /// <summary>
        /// The ios checkmark
        /// </summary>
        public const string IosCheckmark = "\uf3ff";

        /// <summary>
        /// The ios clock
        /// </summary>
        public const string IosClock = "\uf403";

        /// <summary>
        /// The ios close
        /// </summary>
        public const string IosClose = "\uf406";

        /// <summary>
        /// The ios cloud download
        /// </summary>
        public const string IosCloudDownload = "\uf408";
        /// <summary>
        /// The ios cloud outline
        /// </summary>
        public const string IosCloudOutline = "\uf409";

        /// <summary>
        /// The ios cloud upload
        /// </summary>
        public const string IosCloudUpload = "\uf40b";
        /// <summary>
        /// The ios cloud
        /// </summary>
        public const string IosCloud = "\uf40c";
        /// <summary>
        /// The ios cloudy night
        /// </summary>
        public const string IosCloudyNight = "\uf40e";

        /// <summary>
        /// The ios cloudy
        /// </summary>
        public const string IosCloudy = "\uf410";
        /// <summary>
        /// The ios cog
        /// </summary>
        public const string IosCog = "\uf412";
        /// <summary>
        /// The ios color filter
        /// </summary>
        public const string IosColorFilter = "\uf414";
        /// <summary>
        /// The ios color wand
        /// </summary>
        public const string IosColorWand = "\uf416";

        /// <summary>
        /// The ios contact
        /// </summary>
        public const string IosContact = "\uf41a";
        /// <summary>
        /// The ios copy
        /// </summary>
        public const string IosCopy = "\uf41c";
        /// <summary>
        /// The ios crop
        /// </summary>
        public const string IosCrop = "\uf41e";

        /// <summary>
        /// The ios download
        /// </summary>
        public const string IosDownload = "\uf420";

        /// <summary>
        /// The ios eye
        /// </summary>
        public const string IosEye = "\uf425";

        /// <summary>
        /// The ios fastforward
        /// </summary>
        public const string IosFastforward = "\uf427";
        /// <summary>
        /// The ios filing
        /// </summary>
        public const string IosFiling = "\uf429";
        /// <summary>
        /// The ios film
        /// </summary>
        public const string IosFilm = "\uf42b";
        /// <summary>
        /// The ios flag
        /// </summary>
        public const string IosFlag = "\uf42d";
        /// <summary>
        /// The ios flame
        /// </summary>
        public const string IosFlame = "\uf42f";
        /// <summary>
        /// The ios flask
        /// </summary>
        public const string IosFlask = "\uf431";
        /// <summary>
        /// The ios flower
        /// </summary>
        public const string IosFlower = "\uf433";
        /// <summary>
        /// The ios folder
        /// </summary>
        public const string IosFolder = "\uf435";
        /// <summary>
        /// The ios football
        /// </summary>
        public const string IosFootball = "\uf437";

        /// <summary>
        /// The ios glasses
        /// </summary>
        public const string IosGlasses = "\uf43f";

        /// <summary>
        /// The ios heart
        /// </summary>
        public const string IosHeart = "\uf443";

        /// <summary>
        /// The ios help
        /// </summary>
        public const string IosHelp = "\uf446";
        /// <summary>
        /// The ios home
        /// </summary>
        public const string IosHome = "\uf448";
        /// <summary>
        /// The ios infinite
        /// </summary>
        public const string IosInfinite = "\uf44a";

        /// <summary>
        /// The ios information
        /// </summary>
        public const string IosInformation = "\uf44d";

        /// <summary>
        /// The ios keypad
        /// </summary>
        public const string IosKeypad = "\uf450";

        /// <summary>
        /// The ios list
        /// </summary>
        public const string IosList = "\uf454";

        /// <summary>
        /// The ios medical
        /// </summary>
        public const string IosMedical = "\uf45c";
        /// <summary>
        /// The ios medkit
        /// </summary>
        public const string IosMedkit = "\uf45e";
        /// <summary>
        /// The ios mic off
        /// </summary>
        public const string IosMicOff = "\uf45f";
        /// <summary>
        /// The ios mic
        /// </summary>
        public const string IosMic = "\uf461";

        /// <summary>
        /// The ios moon
        /// </summary>
        public const string IosMoon = "\uf468";

        /// <summary>
        /// The ios musical note
        /// </summary>
        public const string IosMusicalNote = "\uf46b";
        /// <summary>
        /// The ios musical notes
        /// </summary>
        public const string IosMusicalNotes = "\uf46c";
        /// <summary>
        /// The ios navigate
        /// </summary>
        public const string IosNavigate = "\uf46e";

        /// <summary>
        /// The ios nutrition
        /// </summary>
        public const string IosNutrition = "\uf470";

        /// <summary>
        /// The ios paper
        /// </summary>
        public const string IosPaper = "\uf472";

        /// <summary>
        /// The ios pause
        /// </summary>
        public const string IosPause = "\uf478";
        /// <summary>
        /// The ios paw
        /// </summary>
        public const string IosPaw = "\uf47a";
        /// <summary>
        /// The ios people
        /// </summary>
        public const string IosPeople = "\uf47c";
        /// <summary>
        /// The ios person
        /// </summary>
        public const string IosPerson = "\uf47e";

        /// <summary>
        /// The ios photos
        /// </summary>
        public const string IosPhotos = "\uf482";
        /// <summary>
        /// The ios pie
        /// </summary>
        public const string IosPie = "\uf484";
        /// <summary>
        /// The ios pint
        /// </summary>
        public const string IosPint = "\uf486";
        /// <summary>
        /// The ios play
        /// </summary>
        public const string IosPlay = "\uf488";

        /// <summary>
        /// The ios pricetag
        /// </summary>
        public const string IosPricetag = "\uf48d";
        /// <summary>
        /// The ios pricetags
        /// </summary>
        public const string IosPricetags = "\uf48f";

        /// <summary>
        /// The ios pulse
        /// </summary>
        public const string IosPulse = "\uf493";

        /// <summary>
        /// The ios rainy
        /// </summary>
        public const string IosRainy = "\uf495";
        /// <summary>
        /// The ios recording
        /// </summary>
        public const string IosRecording = "\uf497";
        /// <summary>
        /// The ios redo
        /// </summary>
        public const string IosRedo = "\uf499";

        /// <summary>
        /// The ios refresh
        /// </summary>
        public const string IosRefresh = "\uf49c";

        /// <summary>
        /// The ios reverse camera
        /// </summary>
        public const string IosReverseCamera = "\uf49f";
        /// <summary>
        /// The ios rewind
        /// </summary>
        public const string IosRewind = "\uf4a1";
        /// <summary>
        /// The ios rose
        /// </summary>
        public const string IosRose = "\uf4a3";

        /// <summary>
        /// The ios search
        /// </summary>
        public const string IosSearch = "\uf4a5";
        /// <summary>
        /// The ios settings
        /// </summary>
        public const string IosSettings = "\uf4a7";
        /// <summary>
        /// The ios shuffle
        /// </summary>
        public const string IosShuffle = "\uf4a9";

        /// <summary>
        /// The ios speedometer
        /// </summary>
        public const string IosSpeedometer = "\uf4b0";
        /// <summary>
        /// The ios star half
        /// </summary>
        public const string IosStarHalf = "\uf4b1";
        /// <summary>
        /// The ios star outline
        /// </summary>
        public const string IosStarOutline = "\uf4b2";
        /// <summary>
        /// The ios star
        /// </summary>
        public const string IosStar = "\uf4b3";
        /// <summary>
        /// The ios stopwatch
        /// </summary>
        public const string IosStopwatch = "\uf4b5";

        /// <summary>
        /// The ios sunny
        /// </summary>
        public const string IosSunny = "\uf4b7";

        /// <summary>
        /// The ios tennisball
        /// </summary>
        public const string IosTennisball = "\uf4bb";
        /// <summary>
        /// The ios thunderstorm
        /// </summary>
        public const string IosThunderstorm = "\uf4bd";
        /// <summary>
        /// The ios time
        /// </summary>
        public const string IosTime = "\uf4bf";
        /// <summary>
        /// The ios timer
        /// </summary>
        public const string IosTimer = "\uf4c1";

        /// <summary>
        /// The ios trash
        /// </summary>
        public const string IosTrash = "\uf4c5";
        /// <summary>
        /// The ios undo
        /// </summary>
        public const string IosUndo = "\uf4c7";

        /// <summary>
        /// The ios videocam
        /// </summary>
        public const string IosVideocam = "\uf4cd";
    }
}
