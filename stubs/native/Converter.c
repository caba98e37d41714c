/* Stand-in for the licence library Converter.dll. It stands for a licence server and so always
   refuses: the product is not registered, not protected and its trial has expired; every key is
   refused; no other copy runs; the linguistic SDK is handed no licence text. */
#include <stdint.h>
#include <string.h>

typedef struct {
    unsigned char isRegistered;
    unsigned char isProtected;
    unsigned char isExpired;
    unsigned char isAnotherCopy;
    int copiesAllowed;
    int copiesRunning;
    unsigned char isReminderDaysLeft;
    int daysLeft;
} ProtectionInfo;

void GetProtectionInfo(ProtectionInfo *info)
{
    memset(info, 0, sizeof *info);
    info->isExpired = 1;
}

int InstallKey(const uint16_t *name, const uint16_t *key)
{
    return 0;
}

int IsAnotherAppCopy(int *countAllowed, int *countRunning)
{
    *countAllowed = 1;
    *countRunning = 1;
    return 0;
}

int IsKeyExpired(void)
{
    return 1;
}

int IsProtected(void **nameUser)
{
    *nameUser = NULL;
    return 0;
}

const uint16_t *GetBuyNowUrl(void)
{
    return NULL;
}

void UseObject(void (*setBuffer)(const uint16_t *))
{
}
