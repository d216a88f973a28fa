// Build tool of the native stand-in: rewrites '~' to '@' in the dynamic and static symbol names of a
// finished ELF64 shared library, in place, and rebuilds its SysV .hash table to match, so that the
// MSVC-decorated export names that the binding imports can be looked up with dlsym.
// Usage: elfnames LIBRARY.so   (link it with -Wl,--hash-style=sysv)
#include <elf.h>
#include <cstdio>
#include <cstring>
#include <vector>

static unsigned long elf_hash(const unsigned char* name)
{
    unsigned long h = 0, g;
    while (*name)
    {
        h = (h << 4) + *name++;
        if ((g = h & 0xf0000000))
            h ^= g >> 24;
        h &= ~g;
    }
    return h;
}

int main(int argc, char** argv)
{
    if (argc != 2)
    {
        std::fprintf(stderr, "usage: elfnames LIBRARY.so\n");
        return 2;
    }
    FILE* f = std::fopen(argv[1], "r+b");
    if (!f)
    {
        std::perror(argv[1]);
        return 1;
    }
    std::fseek(f, 0, SEEK_END);
    std::vector<unsigned char> image(std::ftell(f));
    std::fseek(f, 0, SEEK_SET);
    if (std::fread(image.data(), 1, image.size(), f) != image.size())
        return 1;
    auto* eh = reinterpret_cast<Elf64_Ehdr*>(image.data());
    if (std::memcmp(eh->e_ident, ELFMAG, SELFMAG) != 0 || eh->e_ident[EI_CLASS] != ELFCLASS64)
    {
        std::fprintf(stderr, "%s: not an ELF64 file\n", argv[1]);
        return 1;
    }
    auto* sh = reinterpret_cast<Elf64_Shdr*>(image.data() + eh->e_shoff);
    const char* shnames = reinterpret_cast<const char*>(image.data() + sh[eh->e_shstrndx].sh_offset);
    Elf64_Shdr *dynsym = nullptr, *hash = nullptr;
    int renamed = 0;
    for (int i = 0; i < eh->e_shnum; i++)
    {
        const char* name = shnames + sh[i].sh_name;
        if (!std::strcmp(name, ".dynstr") || !std::strcmp(name, ".strtab"))
            for (Elf64_Xword k = 0; k < sh[i].sh_size; k++)
                if (image[sh[i].sh_offset + k] == '~')
                    image[sh[i].sh_offset + k] = '@', renamed++;
        if (sh[i].sh_type == SHT_DYNSYM)
            dynsym = &sh[i];
        if (sh[i].sh_type == SHT_HASH)
            hash = &sh[i];
    }
    if (renamed && (!dynsym || !hash))
    {
        std::fprintf(stderr, "%s: no SysV .hash table; link with -Wl,--hash-style=sysv\n", argv[1]);
        return 1;
    }
    if (hash)
    {
        auto* table = reinterpret_cast<Elf32_Word*>(image.data() + hash->sh_offset);
        Elf32_Word nbucket = table[0], nchain = table[1];
        Elf32_Word* bucket = table + 2;
        Elf32_Word* chain = bucket + nbucket;
        auto* syms = reinterpret_cast<Elf64_Sym*>(image.data() + dynsym->sh_offset);
        const unsigned char* strs = image.data() + sh[dynsym->sh_link].sh_offset;
        std::memset(bucket, 0, (nbucket + nchain) * sizeof(Elf32_Word));
        for (Elf32_Word i = nchain; i-- > 1;)
        {
            Elf32_Word b = elf_hash(strs + syms[i].st_name) % nbucket;
            chain[i] = bucket[b];
            bucket[b] = i;
        }
    }
    std::fseek(f, 0, SEEK_SET);
    std::fwrite(image.data(), 1, image.size(), f);
    std::fclose(f);
    return 0;
}
