using TalviBex;

namespace TalviBex {
}
